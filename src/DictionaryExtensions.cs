using System.Collections.Generic;

namespace MsmsImportExport
{
    /// <summary>
    /// Extensions for reading peak properties from dictionaries.
    /// </summary>
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Gets the value stored under a key.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="dictionary">The dictionary to read from.</param>
        /// <param name="key">The key of the value.</param>
        /// <returns>The value stored under <paramref name="key"/>.</returns>
        public static T Get<T>(this IDictionary<string, object> dictionary, string key)
        {
            return (T) dictionary[key];
        }
    }
}
