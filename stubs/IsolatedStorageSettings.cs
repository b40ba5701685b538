// Stand-in for the phone's System.IO.IsolatedStorage.IsolatedStorageSettings: the application's
// settings, kept in memory as the phone keeps them until they are saved.
using System.Collections.Generic;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static IsolatedStorageSettings ApplicationSettings { get; } = new IsolatedStorageSettings();

        public object this[string key]
        {
            get { return values[key]; }
            set { values[key] = value; }
        }

        public bool Contains(string key)
        {
            return values.ContainsKey(key);
        }
    }
}
