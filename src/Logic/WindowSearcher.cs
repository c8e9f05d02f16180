/*
 * Locates the main window of a running program by process name, falling back to a search by window
 * caption, and can bring a window to the front.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace ZennoTro.Logic
{
    public class WindowSearcher
    {
        public DllImportWrapper Imports = new DllImportWrapper();

        public virtual IntPtr FindRunningExecutableMainWindowHandle(string appName)
        {
            IntPtr mainWindowHandle = IntPtr.Zero;

            Logger.LogDebug($"Find handle for '{appName}'");

            if (!string.IsNullOrWhiteSpace(appName))
            {
                // GetProcessesByName expects the name without its .exe extension.
                var processes = Process.GetProcessesByName(appName);
                var mainWindowsProcesses = processes.Where(x => x.MainWindowHandle != IntPtr.Zero);
                // More than one process with a main window is only logged; the handle stays zero
                // and the caption search below decides.
                if (mainWindowsProcesses.Count() > 1)
                {
                    Logger.Log($"Detected multiple processes for {appName}");
                }
                else if (mainWindowsProcesses.Count() == 0)
                {
                    if (processes.Count() == 0)
                    {
                        Logger.Log($"Find running executable '{appName}': no processes found.");
                    }
                    else
                    {
                        Logger.Log($"Find running executable '{appName}': {processes.Count()} processes found, no MainWindowHandle.");
                    }
                }
                else if (mainWindowsProcesses.Count() == 1)
                {
                    mainWindowHandle = mainWindowsProcesses.Single().MainWindowHandle;
                }

                if (mainWindowHandle == IntPtr.Zero)
                {
                    // Also reached when no process matched, so appName can also work as a window
                    // title.
                    mainWindowHandle = Imports.FindWindowByCaption(appName);
                }
            }

            return mainWindowHandle;
        }

        public virtual bool SetForegroundWindow(IntPtr handle)
        {
            // The native call returns nonzero on success.
            return Imports.SetForegroundWindow(handle) != 0;
        }
    }
}
