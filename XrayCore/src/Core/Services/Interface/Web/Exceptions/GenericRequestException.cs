/*
 * Request exception carrying a caller-supplied title and description. GetLocalizedMessage returns
 * the description as given, with no lookup, and does not use Title.
 */
namespace XrayCore.Core.Services.Interface.Web.Exceptions
{
    public class GenericRequestException : BaseRequestException
    {
        public GenericRequestException(string title, string description)
        {
            this.Title = title;
            this.Description = description;
        }

        public string Title
        {
            get;
        }

        public string Description
        {
            get;
        }

        public override string GetLocalizedMessage()
        {
            return this.Description;
        }
    }
}
