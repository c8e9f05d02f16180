/*
 * Checks what DeviceManager does when a known device's contacts change. For a window whose title
 * is the app name, it posts a message, which is observed through lines the PostMessage
 * implementation in use writes to standard error. For the httpget app, it sends GET requests to
 * configured addresses. A HIGH trigger fires when its contact closes and a LOW trigger when it
 * opens, and several enabled edges in one change fire once. State changes are fed either by an
 * emulator or by calling WhenDeviceStateChanged directly through Change.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;
using ZennoTro.Logic;

namespace ZennoTro.Tests
{
    public class TriggerTests : ProgramTest
    {
        /// <summary>
        /// The handle must be a non-zero hex number. The message and its parameters must match
        /// exactly.
        /// </summary>
        private const string Posted = "^PostMessage hwnd=0x[1-9a-f][0-9a-f]* msg=0x319 wParam=0x0 lParam=0xe0000$";

        [DllImport("libc")] private static extern int dup(int fd);
        [DllImport("libc")] private static extern int dup2(int fd, int target);

        /// <summary>
        /// Collects what user32's PostMessage writes to standard error while it is not disposed.
        /// </summary>
        private sealed class PostedMessages : IDisposable
        {
            private readonly string _path = Path.GetTempFileName();
            private readonly FileStream _file;
            /// <summary>
            /// Field initializers run before the constructor, so this copies the original standard
            /// error before it is redirected.
            /// </summary>
            private readonly int _saved = dup(2);

            public PostedMessages()
            {
                _file = new FileStream(_path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                // After dup2, descriptor 2 refers to the temp file, so native writes to standard
                // error land there. FileShare.ReadWrite lets Lines read the file while it is still
                // open.
                dup2(_file.SafeFileHandle.DangerousGetHandle().ToInt32(), 2);
            }

            public string[] Lines
            {
                get
                {
                    // The whole file is read on every access, and only lines starting with
                    // "PostMessage" are kept.
                    using (var reader = new StreamReader(new FileStream(_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                        return reader.ReadToEnd().Split('\n').Where(l => l.StartsWith("PostMessage")).ToArray();
                }
            }

            public void Dispose()
            {
                // Standard error is restored before the file it points to is closed.
                dup2(_saved, 2);
                _file.Dispose();
                File.Delete(_path);
            }
        }

        private static void Change(DeviceManager manager, Device device, States state)
        {
            // This sets the states as a listener would and then calls the manager's handler
            // directly, with no port involved.
            device.PreviousState = device.State;
            device.State = state;
            manager.WhenDeviceStateChanged(device);
        }

        private static Settings Configured(DeviceSettings device)
        {
            var settings = new Settings(new RegistrySettingsEditor(Key));
            // The ID is fixed to "123456" to match the emulators and devices the tests use.
            device.ID = "123456";
            settings.DeviceSettings.Add(device);
            return settings;
        }

        [Fact]
        public void StateLineFromAnInterfacePlaysAndPausesThePlayer()
        {
            using (var player = new Form { Text = "spotify" })
            using (var posted = new PostedMessages())
            using (var emulator = new Emulator("123456"))
            {
                // The shown form serves as the target window, because its title matches the
                // configured app.
                player.Show();
                Manager(Configured(new DeviceSettings { StartApp = "spotify", TriggerOnRingSleeveHigh = true })).Scan();

                // 1 closes Ring/Sleeve, which fires the enabled HIGH trigger once.
                emulator.Send(1);
                Assert.True(WaitFor(() => posted.Lines.Length == 1));
                Assert.Matches(Posted, posted.Lines[0]);

                // 0 opens the contact and 1 closes it again, so a second message is expected.
                emulator.Send(0);
                emulator.Send(1);
                Assert.True(WaitFor(() => posted.Lines.Length == 2));
            }
        }

        [Fact]
        public void OnlyEnabledEdgesFireAndSeveralAtOnceFireOnce()
        {
            using (var player = new Form { Text = "spotify" })
            using (var posted = new PostedMessages())
            {
                player.Show();
                var manager = Manager(Configured(new DeviceSettings { StartApp = "spotify", TriggerOnRingSleeveHigh = true, TriggerOnTipRingLow = true }));
                var device = new Device { UniqueID = "123456" };
                int Fired(States state)
                {
                    Change(manager, device, state);
                    return posted.Lines.Length;
                }

                Assert.Equal(1, Fired(States.RS));
                // Nothing changed, so there is no edge.
                Assert.Equal(1, Fired(States.RS));
                // Ring/Sleeve opens and Tip/Sleeve closes: neither edge is enabled.
                Assert.Equal(1, Fired(States.TS));
                // Tip/Ring closes, but only its LOW edge is enabled.
                Assert.Equal(1, Fired(States.TS | States.TR));
                // Ring/Sleeve closes while Tip/Ring opens: two enabled edges, one trigger.
                Assert.Equal(2, Fired(States.RS));
                // Ring/Sleeve opens and Tip/Ring closes, and neither edge is enabled.
                Assert.Equal(2, Fired(States.TR));
                // A LOW trigger fires when its contact opens.
                Assert.Equal(3, Fired(States.None));
            }
        }

        [Fact]
        public void HttpAppCallsTheTrueAddressOnEnteringAndTheFalseOneOnLeaving()
        {
            // Binding to port 0 makes the system pick a free port, which is read and released for
            // the server to use.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var url = $"http://127.0.0.1:{((IPEndPoint)free.LocalEndpoint).Port}/";
            free.Stop();
            var paths = new BlockingCollection<string>();
            var server = Serve(url, path =>
            {
                paths.Add(path);
                return "";
            });

            var manager = Manager(Configured(new DeviceSettings
            {
                StartApp = "httpget", TriggerOnRingSleeveHigh = true, TriggerOnTipSleeveHigh = true,
                HttpTrueUrl = url + "on", HttpFalseUrl = url + "off"
            }));
            var device = new Device { UniqueID = "123456" };
            string Called(States state)
            {
                Change(manager, device, state);
                // The wait is up to 1 s, and null means no request arrived.
                return paths.TryTake(out var path, 1000) ? path : null;
            }

            // Trace: closing Ring/Sleeve calls "/on". Adding Tip/Sleeve calls nothing, and neither
            // does Ring/Sleeve opening while Tip/Sleeve stays closed. Only when both are open is
            // "/off" called.
            Assert.Equal("/on", Called(States.RS));
            Assert.Null(Called(States.RS | States.TS));
            Assert.Null(Called(States.TS));
            Assert.Equal("/off", Called(States.None));
            server.Close();
        }

        [Fact]
        public void UnknownDeviceFiresNothingButStillReportsTheChange()
        {
            using (var player = new Form { Text = "spotify" })
            using (var posted = new PostedMessages())
            {
                player.Show();
                var manager = Manager(Configured(new DeviceSettings { StartApp = "spotify", TriggerOnRingSleeveHigh = true }));
                var reported = false;
                manager.DeviceStateChanged += (s, e) => reported = true;

                // No settings are stored for this ID.
                manager.WhenDeviceStateChanged(new Device { UniqueID = "999999", State = States.RS });

                Assert.True(reported);
                // No message is posted for the unknown device.
                Assert.Empty(posted.Lines);
            }
        }
    }
}
