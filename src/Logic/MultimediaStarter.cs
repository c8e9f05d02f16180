/*
 * Finds the target app's main window and then either posts it a play/pause app command or brings
 * it to the front and types a configured keystroke into it. Nothing happens when no window is
 * found.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ZennoTro.Logic
{
    public static class MultimediaStarter
    {
        private static readonly DllImportWrapper Imports = new DllImportWrapper();
        private static WindowSearcher WindowSearcher = new WindowSearcher();

        public const uint WM_APPCOMMAND = 0x0319;
        public const uint WM_SYSKEYDOWN = 0x0104;
        public const uint WM_SYSKEYUP = 0x0105;
        public const uint EVENT_PLAYPAUSE = 0xE0000; //917504

        public static void StartStop(string appName, bool startStop, string keystroke)
        {
            // als we moeten starten/stoppen, kan dat in het echt toch alleen maar met de play/pause knop
            var mainWindowHandle = WindowSearcher.FindRunningExecutableMainWindowHandle(appName);
            if (mainWindowHandle != IntPtr.Zero)
            {
                if (startStop)
                {
                    // PostMessage queues the command for this window handle without waiting, so
                    // the window does not need to be in front.
                    Imports.PostMessage(mainWindowHandle, WM_APPCOMMAND, 0, EVENT_PLAYPAUSE);
                }
                else
                {
                    // Single throws when no keystroke, or more than one, has this ConfigName.
                    // SendWait types into whichever window has focus, so the window is brought
                    // forward first.
                    var sendKeys = Program.KeyStrokes.Single(a => a.ConfigName == keystroke).SendKeys;
                    var windowSet = WindowSearcher.SetForegroundWindow(mainWindowHandle);
                    Logger.Log($"Set foreground window: {windowSet}");
                    SendKeys.SendWait(sendKeys);
                }
            }
        }
    }
}
