using System.Collections.Generic;
using System.Linq;

namespace Evtetro.WMS.Desktop.DataAccess
{
    // A look-up row (code and its description); the class also keeps the last value entered in each prompt.
    public class KeyValue
    {
        /// <summary>
        /// Keys are "userId|fieldId". With the default empty userId the key starts with "|", which
        /// is how DeleteFieldValues tells prompt values from user values.
        /// </summary>
        private static readonly Dictionary<string, string> _lastValues = new Dictionary<string, string>();

        public KeyValue(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// A later call for the same user and field replaces the earlier value.
        /// </summary>
        public static void UpsertLast(string fieldId, string value, string userId = "")
        {
            lock (_lastValues)
                _lastValues[$"{userId}|{fieldId}"] = value;
        }

        // Forgets the values entered in the prompts; the values kept for a user stay.
        public static void DeleteFieldValues(ApplicationMode mode)
        {
            // ToList copies the matching keys first, because removing from the dictionary while
            // enumerating Keys would throw.
            lock (_lastValues)
                foreach (var key in _lastValues.Keys.Where(k => k.StartsWith("|")).ToList())
                    _lastValues.Remove(key);
        }

        /// <summary>
        /// Clears every kept value, the user ones included.
        /// </summary>
        public static void DeleteLast(ApplicationMode mode)
        {
            lock (_lastValues)
                _lastValues.Clear();
        }
    }

    // A look-up row for choosing an order line by its line key.
    public class KeyValue2
    {
        public KeyValue2(string lineKey, string description)
        {
            LineKey = lineKey;
            Description = description;
        }

        public string LineKey { get; set; }
        public string Description { get; set; }
    }
}
