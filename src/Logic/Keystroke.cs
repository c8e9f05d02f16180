/*
 * Defines the fixed catalog of keys a device event can send: a display label for the user
 * interface, the text passed to SendKeys, and a ConfigName that is stored in settings and later
 * matched to find the entry. Each GetAll call builds fresh instances, so a caller can change what
 * it gets without affecting later calls.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZennoTro.Logic
{
    public class Keystroke
    {
        public string DisplayName { get; set; }
        /// <summary>
        /// Uses SendKeys syntax: special keys go in braces, such as {F1}, while digits and the
        /// space are sent as literal characters.
        /// </summary>
        public string SendKeys { get; set; }
        /// <summary>
        /// Set only on the first entry, which leaves SendKeys null, so that entry cannot be typed
        /// as keys.
        /// </summary>
        public bool IsStartStop { get; set; }
        /// <summary>
        /// Each entry's ConfigName is unique. A lookup with Single on this name relies on that, and
        /// a repeated name would make it throw.
        /// </summary>
        public string ConfigName { get; set; }

        public static Keystroke[] GetAll()
        {
            return new List<Keystroke>()
            {
                new Keystroke() { DisplayName = "Start/stop", IsStartStop = true, ConfigName = "StartStop"},
                new Keystroke() { DisplayName = "Space", SendKeys = " ", ConfigName = "Space"},
                new Keystroke() { DisplayName = "F1", SendKeys = "{F1}", ConfigName = "F1"},
                new Keystroke() { DisplayName = "F2", SendKeys = "{F2}", ConfigName = "F2"},
                new Keystroke() { DisplayName = "F3", SendKeys = "{F3}", ConfigName = "F3"},
                new Keystroke() { DisplayName = "F4", SendKeys = "{F4}", ConfigName = "F4"},
                new Keystroke() { DisplayName = "F5", SendKeys = "{F5}", ConfigName = "F5"},
                new Keystroke() { DisplayName = "F6", SendKeys = "{F6}", ConfigName = "F6"},
                new Keystroke() { DisplayName = "F7", SendKeys = "{F7}", ConfigName = "F7"},
                new Keystroke() { DisplayName = "F8", SendKeys = "{F8}", ConfigName = "F8"},
                new Keystroke() { DisplayName = "F9", SendKeys = "{F9}", ConfigName = "F9"},
                new Keystroke() { DisplayName = "F10", SendKeys = "{F10}", ConfigName = "F10"},
                new Keystroke() { DisplayName = "F11", SendKeys = "{F11}", ConfigName = "F11"},
                new Keystroke() { DisplayName = "F12", SendKeys = "{F12}", ConfigName = "F12"},
                new Keystroke() { DisplayName = "1", SendKeys = "1", ConfigName = "1"},
                new Keystroke() { DisplayName = "2", SendKeys = "2", ConfigName = "2"},
                new Keystroke() { DisplayName = "3", SendKeys = "3", ConfigName = "3"},
                new Keystroke() { DisplayName = "4", SendKeys = "4", ConfigName = "4"},
                new Keystroke() { DisplayName = "5", SendKeys = "5", ConfigName = "5"},
                new Keystroke() { DisplayName = "6", SendKeys = "6", ConfigName = "6"},
                new Keystroke() { DisplayName = "7", SendKeys = "7", ConfigName = "7"},
                new Keystroke() { DisplayName = "8", SendKeys = "8", ConfigName = "8"},
                new Keystroke() { DisplayName = "9", SendKeys = "9", ConfigName = "9"},
                new Keystroke() { DisplayName = "0", SendKeys = "0", ConfigName = "0"}
            }.ToArray();
        }
    }
}
