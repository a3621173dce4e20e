/*
 * Identifies a user by username with a role of manager or tester; the role is private and set only
 * by the constructor.
 */
namespace XrayCore.Core.Domain
{
    public class User
    {
        public enum Type
        {
            manager,
            tester
        }

        public readonly string Email;
        public readonly string PublicName;
        public readonly string Username;
        private Type _userType;

        public User(string username, Type userType)
        {
            Username = username;
            _userType = userType;
        }
    }
}
