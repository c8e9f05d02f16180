/*
 * A fixed catalogue of eight app entries that a device can be set to start. GetAll builds a new
 * array on every call, and Program.Apps keeps one copy of it for the whole run. DeviceManager
 * finds an entry by matching ConfigName against DeviceSettings.StartApp. The entry's IsTwoState
 * value then picks between edge-based and level-based triggering.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZennoTro.Logic
{
    public class App
    {
        public string DisplayName { get; set; }
        public string AppName { get; set; }
        /// <summary>
        /// ConfigName is the key stored in DeviceSettings.StartApp and looked up with Single, so
        /// each entry's value must be unique in this list.
        /// </summary>
        public string ConfigName { get; set; }
        public bool StartStop { get; set; }
        public bool Keystroke { get; internal set; }
        public string KeystrokeString { get; internal set; }
        /// <summary>
        /// Only the httpget entry sets IsTwoState; DeviceManager then fires FireTrue and FireFalse
        /// on level changes instead of firing FireTrue on edges.
        /// </summary>
        public bool IsTwoState { get; internal set; }

        public static App[] GetAll()
        {
            // The custom and httpget entries leave StartStop false, unlike the six named players.
            var allApps = new List<App>
            {
                new App{DisplayName = "Spotify start/stop", AppName="spotify", StartStop = true, ConfigName = "spotify"},
                new App{DisplayName = "Tidal start/stop", AppName="tidal", StartStop = true, ConfigName = "tidal"},
                new App{DisplayName = "VLC start/stop", AppName="vlc", StartStop = true, ConfigName = "vlc"},
                new App{DisplayName = "Chrome start/stop", AppName = "chrome", StartStop = true, ConfigName = "chrome"},
                new App{DisplayName = "Windows Media Player start/stop", AppName = "wmplayer", StartStop = true, ConfigName = "wmplayer"},
                new App{DisplayName = "djay Pro start/stop", AppName = "djay Pro", StartStop = true, ConfigName = "djaypro"},
                new App{DisplayName = "Custom app...", AppName = "custom", ConfigName = "custom"},
                new App{DisplayName = "Custom http GET app...", AppName = "httpget", ConfigName = "httpget", IsTwoState = true},
            };

            return allApps.ToArray();
        }
    }
}
