// Stand-in for Xamarin.Essentials Email: records each message the app asks to compose, for the device program to show.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class EmailMessage
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<string> To { get; set; }
    }

    public static class Email
    {
        /// <summary>
        /// Every message asked to compose, in order.
        /// </summary>
        public static readonly List<EmailMessage> Composed = new List<EmailMessage>();

        /// <summary>
        /// Raised for each message asked to compose.
        /// </summary>
        public static event Action<EmailMessage> Composing;

        public static Task ComposeAsync(EmailMessage message)
        {
            lock (Composed)
                Composed.Add(message);
            Composing?.Invoke(message);
            return Task.CompletedTask;
        }
    }
}
