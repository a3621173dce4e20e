namespace XrayCore.Core.Services.Interface.Repository.Base
{
    /// <summary>
    /// What a repository call returns: the content, and an error when the source reported one.
    /// </summary>
    public class RepoResponse<T>
    {
        public T Response { get; }
        public RepoError Error { get; }
        public bool hasError => Error != null;

        public RepoResponse(T response = default, RepoError error = null)
        {
            Response = response;
            Error = error;
        }
    }
}
