/*
 * Reads registry keys read-only under HKEY_LOCAL_MACHINE, or under HKEY_CURRENT_USER when asked. A
 * missing key returns an empty result instead of failing.
 */
using Microsoft.Win32;
using System;

namespace ZennoTro.Logic
{
    internal class RegistrySearcher : IRegistrySearcher
    {
        private bool _currentUser;

        public RegistrySearcher(bool currentUser = false)
        {
            _currentUser = currentUser;
        }

        public string[] GetSubNames(string key)
        {
            return Get(key, Array.Empty<string>(), (x) => x.GetSubKeyNames());
        }

        public string[] GetValueNames(string key)
        {
            return Get(key, Array.Empty<string>(), (x) => x.GetValueNames());
        }

        public string GetValue(string key, string value)
        {
            // Interpolation turns a missing value (null) into an empty string, and any other type
            // into its text.
            return Get(key, string.Empty, (x) => $"{x.GetValue(value)}");
        }

        public string[] GetValues(string key, string value)
        {
            // A value that is not a multi-string gives null through the as cast.
            return Get(key, Array.Empty<string>(), (x) => x.GetValue(value, Array.Empty<string>()) as string[]);
        }

        /// <summary>
        /// Opens the key, runs the reader on it and closes it. If the key is missing, the given
        /// default is returned unchanged.
        /// </summary>
        private T Get<T>(string key, T dflt, Func<RegistryKey, T> func) where T : class
        {
            T? ret = dflt;

            var subkey = GetRootKey().OpenSubKey(key, false);
            if (subkey is not null)
            {
                ret = func(subkey);
                subkey.Close();
            }

            return ret;
        }

        private RegistryKey GetRootKey()
        {
            return _currentUser ? Registry.CurrentUser : Registry.LocalMachine;
        }

    }
}
