/*
 * Wraps three user32 window calls behind virtual instance methods, so that a subclass can replace
 * them. FindWindowByCaption passes a zero class-name pointer, so FindWindow matches on the window
 * title alone and returns IntPtr.Zero when no window has that title.
 */
using System;
using System.Runtime.InteropServices;

namespace ZennoTro.Logic
{
    public class DllImportWrapper
    {
        private static class NativeMethods
        {
            [DllImport("user32.dll")]
            public static extern int PostMessage(IntPtr hwnd, UInt32 msg, uint wParam, uint lParam);

            [DllImport("User32.dll")]
            public static extern int SetForegroundWindow(IntPtr point);

            [DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
            public static extern IntPtr FindWindowByCaption(IntPtr ZeroOnly, string lpWindowName);
        }

        public virtual int PostMessage(IntPtr hwnd, uint msg, uint wParam, uint lParam)
        {
            return NativeMethods.PostMessage(hwnd, msg, wParam, lParam);
        }

        public virtual int SetForegroundWindow(IntPtr point)
        {
            return NativeMethods.SetForegroundWindow(point);
        }

        public virtual IntPtr FindWindowByCaption(string lpWindowName)
        {
            return NativeMethods.FindWindowByCaption(IntPtr.Zero, lpWindowName);
        }
    }
}
