/*
 * Holds a username and a bag of string properties, and flattens both into one query-string-like
 * text whose first pair is the username under a fixed key.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Evtetro.WMS.Desktop
{
    public class Account
    {
        public Account()
            : this("", null)
        {
        }

        public Account(string username)
            : this(username, null)
        {
        }

        public Account(string username, IDictionary<string, string> properties)
        {
            Username = username;
            // The incoming dictionary is copied, so later changes by the caller do not reach this
            // account; null gives an empty bag.
            Properties = properties == null
                ? new Dictionary<string, string>()
                : new Dictionary<string, string>(properties);
        }

        /// <summary>
        /// The account's username
        /// </summary>
        public virtual string Username { get; set; }
        /// <summary>
        /// Additional information associated with this account.
        /// </summary>
        public virtual Dictionary<string, string> Properties { get; private set; }

        /// <summary>
        /// Serializes account to a string.
        /// </summary>
        public string Serialize()
        {
            var sb = new StringBuilder();

            // Username
            sb.Append("__");
            sb.Append("username");
            sb.Append("__");
            sb.Append("=");
            // Example: Username "a b" with property k=v gives "__username__=a%20b&k=v"; a null
            // Username or value makes EscapeDataString throw.
            sb.Append(Uri.EscapeDataString(Username));

            foreach (var prop in Properties)
            {
                sb.Append("&");
                sb.Append(Uri.EscapeDataString(prop.Key));
                sb.Append("=");
                sb.Append(Uri.EscapeDataString(prop.Value));
            }

            return sb.ToString();
        }
    }
}
