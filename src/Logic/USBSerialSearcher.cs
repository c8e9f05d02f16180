/*
 * Finds connected USB-serial devices and their COM ports by walking registry Enum keys down to two
 * levels. A key with a FriendlyName is kept only when its service lists it as present. The result
 * is then filtered to devices whose hardware IDs contain one of the searched VID/PID names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoTro.Logic
{
    public class USBSerialSearcher : IUSBSerialSearcher
    {
        private IRegistrySearcher _registrySearcher;

        public USBSerialSearcher(IRegistrySearcher registrySearcher)
        {
            _registrySearcher = registrySearcher;
        }

        public virtual RegistryUSBDevice[] FindUSBDevices(USBDevice[] searchForDevices)
        {
            var result = new List<RegistryUSBDevice>();
            // Distinct stops a shared Enum key from being walked twice and its devices from being
            // listed twice.
            var keys = searchForDevices.Select(d => d.RegistryEnumKey).Distinct().ToList();
            keys.ForEach(k =>
            {
                var registryDevices = GetRegistryUSBDevices(@"SYSTEM\CurrentControlSet\Enum", k, 0);
                result.AddRange(registryDevices);
            });

            var hardwareIDs = searchForDevices.Select(d => d.GetHardwareName()).Distinct().ToList();
            var ret = result.Where(d =>
            {
                var deviceHardwareIDs = d.HardwareID;
                if(deviceHardwareIDs == null)
                {
                    return false;
                }
                return deviceHardwareIDs.Any(h =>
                {
                    return hardwareIDs.Any(hid =>
                    {
                        // A substring match, so longer IDs that include the VID/PID name also
                        // count.
                        return h.Contains(hid);
                    });
                });
            });

            return ret.ToArray();
        }

        internal RegistryUSBDevice[] GetRegistryUSBDevices(string rootKey, string key, int depth)
        {
            var ret = new List<RegistryUSBDevice>();

            var hasFriendlyName = _registrySearcher.GetValueNames(key).Any(n => n == "FriendlyName");
            if (hasFriendlyName)
            {

                // Unroot gives the path relative to the Enum root, which is the form compared with
                // the service's list of present devices.
                var isConnected = IsDeviceConnected(_registrySearcher.GetValue(key, "Service"), Unroot(rootKey, key));

                if (isConnected)
                {
                    var device = new RegistryUSBDevice() {
                        HardwareID = _registrySearcher.GetValues(key, "HardwareID"),
                        FriendlyName = _registrySearcher.GetValue(key, "FriendlyName"),
                        COM = _registrySearcher.GetValue(key + @"\Device Parameters", "PortName"),
                        IsConnected = isConnected
                    };
                    Logger.LogDebug($"GetRegistryUSBDevices: Found {device.COM}, {device.FriendlyName}, {device.HardwareID}");
                    ret.Add(device);
                }
            }

            // Depth 0 is the Enum key, depth 1 its children, and depth 2 theirs; keys at all three
            // levels are checked for a FriendlyName.
            if (depth < 2) // diepte is 2
            {
                // recursief zoeken
                var subkeys = _registrySearcher.GetSubNames(key);

                foreach (var k in subkeys)
                {
                    ret.AddRange(GetRegistryUSBDevices(rootKey, key + "\\" + k, depth + 1));
                }
            }

            return ret.ToArray();
        }

        internal static string Unroot(string parent, string key)
        {
            // Example: parent SYSTEM\CurrentControlSet\Enum and key
            // SYSTEM\CurrentControlSet\Enum\USB\X\Y give USB\X\Y. A key that does not contain the
            // parent keeps only its last segment.
            if (key.Contains(parent)) return key.Replace(parent, "").TrimStart('\\');
            return key.Substring(key.LastIndexOf("\\") + 1).TrimStart('\\');
        }

        private bool IsDeviceConnected(string service, string id)
        {
            var ret = false;

            var deviceKey = @"SYSTEM\CurrentControlSet\Services\" + service + @"\Enum";
            var count = 0;
            // A missing or non-numeric Count parses to 0, so the device counts as not connected.
            int.TryParse(_registrySearcher.GetValue(deviceKey, "Count"), out count);
            for (int i = 0; i < count; i++)
            {
                var value = _registrySearcher.GetValue(deviceKey, i.ToString());
                if (value == id)
                {
                    ret = true;
                }
            }

            return ret;
        }
    }
}
