namespace XrayCore.Core.Services.Interface.Repository.Base
{
    /// <summary>
    /// An error reported by the remote source, with the message to show the user.
    /// </summary>
    public class RepoError
    {
        public string Message { get; }

        private RepoError(string message)
        {
            Message = message;
        }

        public class Builder
        {
            public string Message { get; set; }

            public RepoError Build()
            {
                return new RepoError(Message);
            }
        }
    }
}
