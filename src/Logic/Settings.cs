/*
 * Loads and saves per-device settings through an ISettingsEditor, using one subkey per device ID
 * plus a global OnTray flag. Each subkey holds the trigger flags, the app choice, custom keys and
 * HTTP URLs. Read replaces the whole list from storage, and saves once if it had to repair an
 * unknown app name. Save writes OnTray, deletes every device group and writes the current list
 * back, so a device removed from the list is also removed from storage.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZennoTro.Logic
{
    public class Settings : ISettings
    {
        // registry keys
        private const string FriendlyName = "FriendlyName";
        private const string TriggerOnTipRingHigh = "TriggerOnTipRingHigh";
        private const string TriggerOnTipRingLow = "TriggerOnTipRingLow";
        private const string TriggerOnRingSleeveHigh = "TriggerOnRingSleeveHigh";
        private const string TriggerOnRingSleeveLow = "TriggerOnRingSleeveLow";
        private const string TriggerOnTipSleeveHigh = "TriggerOnTipSleeveHigh";
        private const string TriggerOnTipSleeveLow = "TriggerOnTipSleeveLow";
        private const string StartApp = "StartApp";
        private const string CustomApp = "CustomApp";
        private const string CustomStartStop = "CustomStartStop";
        private const string CustomKeys = "CustomKeys";
        private const string HttpTrueUrl = "HttpTrueUrl";
        private const string HttpFalseUrl = "HttpFalseUrl";

        private readonly ISettingsEditor _settingsEditor;

        public List<DeviceSettings> DeviceSettings { get; set; } = new List<DeviceSettings>();

        public Settings(ISettingsEditor settingsEditor)
        {
            _settingsEditor = settingsEditor;
        }

        public bool OnTray { get; set; }

        public void Read()
        {
            var saveAgain = false;

            // A fresh list, so devices from an earlier Read are dropped rather than merged.
            DeviceSettings = new List<DeviceSettings>();

            OnTray = _settingsEditor.GetBoolean("OnTray");

            var keys = _settingsEditor.GetSubNames();

            foreach (var key in keys)
            {
                // The subkey name becomes the device ID, and Save uses that ID as the subkey name
                // again.
                var subValues = _settingsEditor.GetSubValues(key);
                var ds = new DeviceSettings();
                ds.ID = key;
                ds.FriendlyName = GetStringValue(subValues, FriendlyName);
                ds.TriggerOnTipRingHigh = GetBooleanValue(subValues, TriggerOnTipRingHigh);
                ds.TriggerOnTipRingLow = GetBooleanValue(subValues, TriggerOnTipRingLow);
                ds.TriggerOnRingSleeveHigh = GetBooleanValue(subValues, TriggerOnRingSleeveHigh);
                ds.TriggerOnRingSleeveLow = GetBooleanValue(subValues, TriggerOnRingSleeveLow);
                ds.TriggerOnTipSleeveHigh = GetBooleanValue(subValues, TriggerOnTipSleeveHigh);
                ds.TriggerOnTipSleeveLow = GetBooleanValue(subValues, TriggerOnTipSleeveLow);
                // A device with no stored app gets the same default name that Save writes for a
                // null app.
                ds.StartApp = GetStringValue(subValues, StartApp, "spotify");
                ds.CustomApp = GetStringValue(subValues, CustomApp);
                ds.CustomStartStop = GetBooleanValue(subValues, CustomStartStop);
                ds.CustomKeys = GetStringValue(subValues, CustomKeys);
                ds.HttpTrueUrl = GetStringValue(subValues, HttpTrueUrl);
                ds.HttpFalseUrl = GetStringValue(subValues, HttpFalseUrl);
                DeviceSettings.Add(ds);

                // afvangen van een onbekende StartApp-waarde
                if(!Program.Apps.Any(a => a.ConfigName == ds.StartApp))
                {
                    // ds is already in the list, so changing it here still changes the stored
                    // entry. Example: a stored StartApp of myplayer, unknown to Program.Apps,
                    // becomes StartApp custom with CustomApp myplayer and CustomStartStop true.
                    ds.CustomApp = ds.StartApp;
                    ds.CustomStartStop = true;
                    ds.StartApp = "custom";
                    saveAgain = true;
                }
            }

            if (saveAgain)
            {
                // Saved once after all devices are read, so each repair is written back and the
                // next Read finds a known app name.
                Save();
            }
        }

        public void Save()
        {
            _settingsEditor.SetBoolean("OnTray", OnTray);
            _settingsEditor.DeleteSubNames();
            foreach (var device in DeviceSettings)
            {
                // Nulls become empty strings because SetSubValues reads each value's type. The
                // bool flags are stored as DWORDs and read back as 1 or 0.
                _settingsEditor.SetSubValues(device.ID, new Dictionary<string, object> {
                    {FriendlyName, device.FriendlyName ?? ""},
                    {TriggerOnTipRingHigh, device.TriggerOnTipRingHigh},
                    {TriggerOnTipRingLow, device.TriggerOnTipRingLow},
                    {TriggerOnRingSleeveHigh, device.TriggerOnRingSleeveHigh},
                    {TriggerOnRingSleeveLow, device.TriggerOnRingSleeveLow},
                    {TriggerOnTipSleeveHigh, device.TriggerOnTipSleeveHigh},
                    {TriggerOnTipSleeveLow, device.TriggerOnTipSleeveLow},
                    {StartApp, device.StartApp ?? "spotify"},
                    {CustomApp, device.CustomApp ?? ""},
                    {CustomStartStop, device.CustomStartStop},
                    {CustomKeys, device.CustomKeys ?? ""},
                    {HttpTrueUrl, device.HttpTrueUrl ?? ""},
                    {HttpFalseUrl, device.HttpFalseUrl ?? ""}
                    
                });
            }
        }

        /// <summary>
        /// A missing key gives false. A present value must be the int that a DWORD returns, and
        /// only 1 counts as true.
        /// </summary>
        private static bool GetBooleanValue(Dictionary<string, object> subValues, string key)
        {
            var ret = false;
            if (subValues.ContainsKey(key))
            {
                ret = ((int)subValues[key] == 1);
            }

            return ret;
        }

        /// <summary>
        /// A missing key gives the default; a value that is not a string gives null through the as
        /// cast.
        /// </summary>
        private static string GetStringValue(Dictionary<string, object> subValues, string key, string dflt = "")
        {
            string ret = dflt;
            if (subValues.ContainsKey(key))
            {
                ret = subValues[key] as string;
            }

            return ret;
        }

    }
}
