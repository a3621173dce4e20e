// Stand-in for Xamarin.Auth Account: a user name and the token properties of a signed-in account.
using System.Collections.Generic;

namespace Xamarin.Auth
{
    public class Account
    {
        public Account()
        {
            Properties = new Dictionary<string, string>();
        }

        public Account(string username, IDictionary<string, string> properties)
        {
            Username = username;
            Properties = properties == null ? new Dictionary<string, string>() : new Dictionary<string, string>(properties);
        }

        public string Username { get; set; }

        public Dictionary<string, string> Properties { get; private set; }
    }
}
