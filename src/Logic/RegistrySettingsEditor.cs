/*
 * Stores settings under a key in HKEY_CURRENT_USER: flags go in as DWORD values on the root key,
 * and each named group becomes a subkey of values. Groups are replaced by deleting them all and
 * writing them again.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace ZennoTro.Logic
{
    public class RegistrySettingsEditor : ISettingsEditor
    {
        private RegistryKey _rootKey;

        public RegistrySettingsEditor(string rootKey)
        {
            // CreateSubKey opens the key writable, creating it if absent. The handle is kept open
            // for the editor's whole life.
            _rootKey = Registry.CurrentUser.CreateSubKey(rootKey);
        }

        public void DeleteSubNames()
        {
            // Only subkeys are removed; values on the root key itself, such as flags set by
            // SetBoolean, stay.
            var names = _rootKey.GetSubKeyNames();
            foreach (var name in names)
            {
                _rootKey.DeleteSubKeyTree(name);
            }
        }

        public bool GetBoolean(string name)
        {
            return GetBoolean(name, false, null);
        }

        public bool GetBoolean(string name, bool defaultValue)
        {
            return GetBoolean(name, defaultValue, null);
        }

        public bool GetBoolean(string name, bool defaultValue, string subkey)
        {
            var subValues = GetSubValues(subkey);
            if (subValues.ContainsKey(name))
            {
                // The cast expects the int that a DWORD comes back as. SetBoolean stores true as
                // 1.
                return (int)subValues[name] == 1;
            }

            return defaultValue;
        }

        public string[] GetSubNames()
        {
            return _rootKey.GetSubKeyNames();
        }

        public Dictionary<string, object> GetSubValues()
        {
            return GetSubValues(null);
        }

        public Dictionary<string, object> GetSubValues(string subkey)
        {
            Dictionary<string, object> ret = new Dictionary<string, object>();
            RegistryKey? subRoot = null;
            if (subkey is not null)
            {
                subRoot = _rootKey.OpenSubKey(subkey);
            }

            // A null subkey name, or one that does not exist, falls back to the root key, so a
            // missing group returns the root's own values.
            if (subRoot is null)
            {
                subRoot = _rootKey;
            }

            var names = subRoot.GetValueNames();
            foreach (var n in names)
            {
                ret.Add(n, subRoot.GetValue(n));
            }

            // Only a key opened here is closed; the shared root handle must stay open.
            if (subRoot != _rootKey)
                subRoot.Close();

            return ret;
        }

        public void SetBoolean(string name, bool value)
        {
            _rootKey.SetValue(name, value, RegistryValueKind.DWord);
        }

        public void SetSubValues(string name, Dictionary<string, object> dictionary)
        {
            if (dictionary == null)
                throw new ArgumentNullException("dictionary");

            var root = _rootKey.CreateSubKey(name);
            foreach (var key in dictionary.Keys)
            {
                // Each value must be non-null because its type is read. Bools become DWORDs, and
                // everything else is written as a string.
                if(dictionary[key].GetType() == typeof(bool))
                {
                    root.SetValue(key, dictionary[key], RegistryValueKind.DWord);
                }
                else
                {
                    root.SetValue(key, dictionary[key], RegistryValueKind.String);
                }
            }
            root.Close();
        }
    }
}
