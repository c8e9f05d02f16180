/*
 * Builds the program's parts for tests and cleans up after them. ProgramTest gives each test a
 * DeviceManager or MainForm wired as the program wires them, with settings kept under a registry
 * key of its own, plus helpers to find controls, pump messages while waiting and answer HTTP
 * requests. Disposing a test clears Logger handlers and deletes that key. Emulator runs a Python
 * process that acts as a plugged-in interface and prints its port. Parallel runs are turned off
 * because the tests share the registry key, the Logger and the serial devices.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using ZennoTro.Logic;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZennoTro.Tests
{
    /// <summary>
    /// The program's parts joined as Program.Main joins them, with the settings under a key of
    /// their own that is removed afterwards.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        /// <summary>
        /// The path lies under the current user's hive, where Dispose deletes the whole tree.
        /// </summary>
        internal const string Key = @"SOFTWARE\ZENNOTRO.Tests";

        internal static MainForm Start()
        {
            // Unlike Stored, this does not call Read.
            var settings = new Settings(new RegistrySettingsEditor(Key));
            return new MainForm(Manager(settings), settings);
        }

        internal static DeviceManager Manager(ISettings settings)
        {
            // The two RegistrySearcher instances differ only in their flag: false for the USB
            // searcher and true for the blacklist.
            return new DeviceManager(new USBSerialSearcher(new RegistrySearcher(false)), new DeviceListenerFactory(),
                settings, new Starter(), new ComBlacklist(new RegistrySearcher(true)));
        }

        internal static Settings Stored()
        {
            var settings = new Settings(new RegistrySettingsEditor(Key));
            // Every call reads the registry again, so it reflects the last save.
            settings.Read();
            return settings;
        }

        internal static T Find<T>(Control form, string name) where T : Control
        {
            // The search goes through nested controls. Single throws if the name is missing or
            // used twice.
            return (T)form.Controls.Find(name, true).Single();
        }

        internal static ToolStripItem Item(Form form, string name)
        {
            // Only the items one level below the top menus are searched, and every top-level item
            // must be a ToolStripMenuItem or the Cast throws.
            return form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Name == name);
        }

        /// <summary>
        /// Answers each GET under the prefix with the body that respond gives for its path, until
        /// the listener is closed.
        /// </summary>
        internal static HttpListener Serve(string prefix, Func<string, string> respond)
        {
            var server = new HttpListener();
            server.Prefixes.Add(prefix);
            server.Start();
            // After the listener is closed, GetContext throws, and that exception ends this task.
            Task.Run(() =>
            {
                while (true)
                {
                    var context = server.GetContext();
                    // respond receives only the path, without the query string.
                    var body = Encoding.UTF8.GetBytes(respond(context.Request.Url.AbsolutePath));
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            return server;
        }

        /// <summary>
        /// Handles the window's messages until the condition holds or ten seconds pass.
        /// </summary>
        internal static bool WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            // DoEvents lets queued UI work run between checks, and the 20 ms sleep keeps the loop
            // from spinning.
            while (!condition() && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // The condition is checked once more after the timeout, so the result matches the
            // final state.
            return condition();
        }

        public virtual void Dispose()
        {
            // Handlers added by forms in this test would otherwise keep receiving later tests' log
            // lines. Passing false means a missing key does not throw.
            Logger.ClearAllEventHandlers();
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
        }
    }

    /// <summary>
    /// An emulated interface (stubs/interface_emulator.py); disposing it unplugs it.
    /// </summary>
    internal sealed class Emulator : IDisposable
    {
        private readonly Process _process;

        public string Port { get; }

        public Emulator(string id)
        {
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            // The search climbs parent folders until one contains "stubs". The trailing '/' is
            // trimmed because GetDirectoryName of a path ending in '/' gives the same path back.
            while (!Directory.Exists(Path.Combine(folder, "stubs")))
                folder = Path.GetDirectoryName(folder.TrimEnd('/'));
            var script = Path.Combine(folder, "stubs", "interface_emulator.py");
            _process = Process.Start(new ProcessStartInfo("python3", $"\"{script}\" {id}")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            // This blocks until the process prints its first line. The last space-separated word
            // of that line is taken as the port name.
            Port = _process.StandardOutput.ReadLine().Split(' ').Last();
        }

        public void Send(int state)
        {
            _process.StandardInput.WriteLine(state);
            // The flush sends the number right away instead of leaving it in the writer's buffer.
            _process.StandardInput.Flush();
        }

        public void Dispose()
        {
            // Closing standard input is the signal for the process to exit, and the wait is capped
            // at 5 s.
            _process.StandardInput.Close();
            _process.WaitForExit(5000);
        }
    }
}
