/*
 * Main builds the object graph and runs the main form until it closes. Apps and KeyStrokes are
 * static tables built once and shared by the rest of the program.
 */
using ZennoTro.Logic;
using System;
using System.Windows.Forms;

namespace ZennoTro
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            var settings = new Settings(new RegistrySettingsEditor(@"SOFTWARE\ZENNOTRO"));
            // The USB searcher and the blacklist each get a separate RegistrySearcher, built with
            // false and true respectively.
            var searcher = new USBSerialSearcher(new RegistrySearcher(false));
            var deviceListenerFactory = new DeviceListenerFactory();
            var starter = new Starter();
            var comBlacklist = new ComBlacklist(new RegistrySearcher(true));
            var deviceManager = new DeviceManager(searcher, deviceListenerFactory, settings, starter, comBlacklist);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(deviceManager, settings));
        }

        /// <summary>
        /// DeviceManager.WhenDeviceStateChanged looks up each device's app in this array.
        /// </summary>
        public static App[] Apps = App.GetAll();

        public static Keystroke[] KeyStrokes = Keystroke.GetAll();
    }
}
