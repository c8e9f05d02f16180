/*
 * Exercises device discovery and the serial line protocol. DeviceManager scans against interfaces
 * played by emulator processes, and one test checks that a port named in a registry value is
 * skipped. ZennoTroLineProcessor is checked for line validation and parsing with no port at all.
 * DeviceListener probing and line joining run over raw pseudo-terminals opened through libc, with
 * the test holding the master end. USBSerialSearcher is fed an in-memory FakeRegistry, so its
 * matching needs no real hardware.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;
using Xunit;
using ZennoTro.Logic;

namespace ZennoTro.Tests
{
    public class DeviceTests : ProgramTest
    {
        [Fact]
        public void ScanFindsRegistersAndDropsAnEmulatedInterface()
        {
            // Read from the test key, which ProgramTest.Dispose deletes after every test, so the
            // scan below is what adds the device entry.
            var settings = Stored();
            var manager = Manager(settings);
            using (var emulator = new Emulator("123456"))
            {
                // Scan runs while the emulator process is alive, so the emulator's port is among
                // those probed.
                manager.Scan();

                var device = manager.Devices.Single();
                // The ID is the one passed to the emulator, and the COM name is the port the
                // emulator printed at start.
                Assert.Equal(("123456", emulator.Port), (device.UniqueID, device.COM));
                var saved = Stored().DeviceSettings.Single();
                // An unknown ID gets stored with a friendly name of "ZENNOTRO " plus the ID and a
                // default start app.
                Assert.Equal(("123456", "ZENNOTRO 123456", "spotify"), (saved.ID, saved.FriendlyName, saved.StartApp));

                // State changes arrive on the listener's thread, so the test blocks on an event
                // for up to 5 s instead of reading the state at once.
                var changed = new ManualResetEventSlim();
                manager.DeviceStateChanged += (s, e) => changed.Set();
                emulator.Send(5);
                Assert.True(changed.Wait(5000));
                // Sending 5 closes Tip/Ring and Ring/Sleeve, and the state before it was None.
                Assert.Equal((States.None, States.TR | States.RS), (device.PreviousState, device.State));
            }

            // The emulator has been disposed, which ends its process and removes the port, so this
            // scan drops the device.
            manager.Scan();
            Assert.Empty(manager.Devices);
        }

        [Fact]
        public void ScanSkipsAPortThatTheAirmeterHasClaimed()
        {
            const string maker = @"Software\BRASANIA Electronica B.V.";
            // Whether the maker key and the old value existed is recorded first so that the
            // finally block can put the registry back exactly as it was.
            var makerWasThere = Registry.CurrentUser.OpenSubKey(maker) != null;
            var key = Registry.CurrentUser.CreateSubKey(maker + @"\Airmeter");
            var old = key.GetValue("serialport");
            try
            {
                using (var emulator = new Emulator("123456"))
                {
                    // The value is set before the manager is built and scanned, so the emulator's
                    // port is already claimed when Scan runs.
                    key.SetValue("serialport", emulator.Port);
                    var manager = Manager(Stored());
                    manager.Scan();

                    Assert.Empty(manager.Devices);
                }
            }
            finally
            {
                // The old value is restored if there was one. If the key existed without the
                // value, only the value is deleted. Otherwise the whole tree that CreateSubKey
                // made is removed.
                if (old != null)
                    key.SetValue("serialport", old);
                else if (makerWasThere)
                    key.DeleteValue("serialport");
                else
                    Registry.CurrentUser.DeleteSubKeyTree(maker);
            }
        }

        /// <summary>
        /// An ID must be exactly six hex characters, so five characters or non-hex letters fail. A
        /// state line needs version 1 and one digit from 0 to 7, which rules out 8, 55 and version
        /// 2. Any other command, and null, are rejected.
        /// </summary>
        [Theory]
        [InlineData("/GEN/START", true)]
        [InlineData("/GEN/ID/1/12AB56", true)]
        [InlineData("/GEN/ID/1/12AB5", false)]
        [InlineData("/GEN/ID/1/12XY56", false)]
        [InlineData("/TRS/1/7", true)]
        [InlineData("/TRS/1/8", false)]
        [InlineData("/TRS/2/5", false)]
        [InlineData("/TRS/1/55", false)]
        [InlineData("/GEN/STOP", false)]
        [InlineData(null, false)]
        public void LineProcessorAcceptsOnlyTheThreeLineShapes(string line, bool valid)
        {
            // A null line yields false rather than an exception.
            Assert.Equal(valid, new ZennoTroLineProcessor().IsValidLine(line));
        }

        [Fact]
        public void LineProcessorReadsTheIdAndTheStates()
        {
            var processor = new ZennoTroLineProcessor();
            var device = new Device();
            Device reported = null;

            // An ID line sets Version and UniqueID but does not invoke the callback.
            processor.ProcessLine("/GEN/ID/3/00AB12", device, d => reported = d);
            Assert.Equal((3, "00AB12"), (device.Version, device.UniqueID));
            Assert.Null(reported);

            // Without a callback the state is left as it was.
            processor.ProcessLine("/TRS/1/6", device, null);
            Assert.Equal(States.None, device.State);

            // Trace: 6 gives Tip/Sleeve with Tip/Ring, then 1 gives Ring/Sleeve alone.
            // PreviousState keeps the first value, and the callback receives the same device
            // instance.
            processor.ProcessLine("/TRS/1/6", device, d => reported = d);
            processor.ProcessLine("/TRS/1/1", device, d => reported = d);
            Assert.Same(device, reported);
            Assert.Equal((States.TS | States.TR, States.RS), (device.PreviousState, device.State));

            // 9 is outside the accepted 0 to 7 range, and ProcessLine throws instead of ignoring
            // it.
            Assert.Throws<ArgumentException>(() => processor.ProcessLine("/TRS/1/9", device, null));
        }

        /// <summary>
        /// These libc calls let the test create pseudo-terminals directly, so a test depends on a
        /// platform that provides libc.
        /// </summary>
        [DllImport("libc")] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] private static extern int tcsetattr(int fd, int actions, byte[] termios);
        [DllImport("libc")] private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] private static extern int close(int fd);

        /// <summary>
        /// The byte count returned by write is ignored, so a short write would go unnoticed.
        /// </summary>
        private static void Write(int fd, string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            write(fd, bytes, (IntPtr)bytes.Length);
        }

        /// <summary>
        /// A raw pseudo-terminal (O_RDWR | O_NOCTTY) whose master end plays the interface; gives the
        /// master and the port's name.
        /// </summary>
        private static (int Master, string Port) Interface()
        {
            // grantpt and unlockpt must come before the slave end can be opened by its name.
            var master = posix_openpt(2 | 0x100);
            grantpt(master);
            unlockpt(master);
            // The 256-byte buffer is larger than the termios structure, so tcgetattr has room to
            // fill it.
            var termios = new byte[256];
            tcgetattr(master, termios);
            // cfmakeraw turns off echo and line translation, so the bytes written here reach the
            // listener unchanged. tcsetattr with 0 applies this at once.
            cfmakeraw(termios);
            tcsetattr(master, 0, termios);
            return (master, Marshal.PtrToStringAnsi(ptsname(master)));
        }

        /// <summary>
        /// Starts the probe, waits for its line and gives the reply in the pieces given, 100 ms apart.
        /// </summary>
        private static Task<Device> Probe(DeviceListener listener, int master, params string[] reply)
        {
            // GetDevice blocks until it has a reply or gives up, so it runs on a pool thread while
            // this thread answers.
            var probe = Task.Run(() => listener.GetDevice());
            var received = new byte[16];
            // This read blocks until the probe has written its query, so no reply is sent before
            // the listener reads. The query's content is not checked.
            read(master, received, (IntPtr)received.Length);
            foreach (var piece in reply)
            {
                // The pause between pieces makes each piece arrive as a separate read, which tests
                // that the listener joins them.
                Write(master, piece);
                Thread.Sleep(100);
            }
            return probe;
        }

        [Fact]
        public void ProbeReadsAReplyInPiecesAndReleasesAPortThatGivesNoID()
        {
            var (master, port) = Interface();
            var listener = new DeviceListener(port, d => { }, new ZennoTroLineProcessor());
            // The ID line is split after "12", so it is only complete once the second piece
            // arrives.
            Assert.Equal("123456", Probe(listener, master, "/GEN/START\r\n/GEN/ID/1/12", "3456\r\n").Result.UniqueID);
            // The listener is stopped before the master closes, which frees the port for the next
            // case.
            listener.Stop();
            close(master);

            (master, port) = Interface();
            listener = new DeviceListener(port, d => { }, new ZennoTroLineProcessor());
            // START without an ID line makes GetDevice return null.
            Assert.Null(Probe(listener, master, "/GEN/START\r\n").Result);
            // The port is free again: no other handle holds it.
            new FileStream(port, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            close(master);
        }

        [Fact]
        public void ListenerJoinsALineThatArrivesInTwoPieces()
        {
            var (master, port) = Interface();
            var states = new List<States>();
            var listener = new DeviceListener(port, d => states.Add(d.State), new ZennoTroLineProcessor());
            // Probing first lets the listener own the port and know the ID before any state line
            // arrives.
            Assert.Equal("123456", Probe(listener, master, "/GEN/START\r\n/GEN/ID/1/123456\r\n").Result.UniqueID);

            // The 300 ms gap delivers "/TRS/1" as its own chunk, so the callback must not fire
            // until "/5" completes the line.
            Write(master, "/TRS/1");
            Thread.Sleep(300);
            Write(master, "/5\r\n");
            Thread.Sleep(300);

            listener.Stop();
            close(master);
            // Exactly one callback is expected, with 5 read as Tip/Ring plus Ring/Sleeve. Neither
            // the ID line nor the half line reported anything.
            Assert.Equal(new[] { States.TR | States.RS }, states.ToArray());
        }

        [Fact]
        public void SearcherFindsMatchingChipsThatTheirServiceListsAsPresent()
        {
            const string enumKey = @"SYSTEM\CurrentControlSet\Enum\";
            var registry = new FakeRegistry();
            void Instance(string path, string port, string[] hardwareIDs)
            {
                registry.Add(enumKey + path, ("FriendlyName", "Serial (" + port + ")"), ("Service", "svc"), ("HardwareID", hardwareIDs));
                registry.Add(enumKey + path + @"\Device Parameters", ("PortName", port));
            }
            // COM3's hardware ID carries a revision suffix after the chip's IDs.
            Instance(@"USB\VID_1A86&PID_7523\1", "COM3", new[] { @"USB\VID_1A86&PID_7523&REV_0254" });
            // COM4 has no HardwareID value at all, so GetValues returns null for it.
            Instance(@"FTDIBUS\VID_0403+PID_6001+A\0000", "COM4", null);
            Instance(@"FTDIBUS\VID_0403+PID_6001+B\0000", "COM5", new[] { @"FTDIBUS\COMPORT&VID_0403&PID_6001" });
            Instance(@"USB\VID_0000&PID_0001\2", "COM6", new[] { @"USB\VID_0000&PID_0001" });
            // COM7 matches the COM3 chip but is listed at index 4, which is not below Count 4.
            Instance(@"USB\VID_1A86&PID_7523\3", "COM7", new[] { @"USB\VID_1A86&PID_7523" });
            // Only the first Count values name present instances.
            registry.Add(@"SYSTEM\CurrentControlSet\Services\svc\Enum", ("Count", "4"), ("0", @"USB\VID_1A86&PID_7523\1"),
                ("1", @"FTDIBUS\VID_0403+PID_6001+A\0000"), ("2", @"FTDIBUS\VID_0403+PID_6001+B\0000"),
                ("3", @"USB\VID_0000&PID_0001\2"), ("4", @"USB\VID_1A86&PID_7523\3"));

            // The searcher is given every known chip from USBDevice.GetAll.
            var found = new USBSerialSearcher(registry).FindUSBDevices(USBDevice.GetAll());

            // Both lists are ordered before the comparison, so the order in which the searcher
            // reports ports does not matter.
            Assert.Equal(new[] { "COM3", "COM5" }, found.Select(d => d.COM).OrderBy(c => c));
        }

        [Fact]
        public void UnrootKeepsThePathBelowTheRootElseTheLastPart()
        {
            const string key = @"SYSTEM\CurrentControlSet\Enum\USB\VID_1A86&PID_7523\5";
            // With a matching root, the rest of the path below it is kept. With a root the key
            // does not start with, only the last segment, "5", is returned.
            Assert.Equal(@"USB\VID_1A86&PID_7523\5", USBSerialSearcher.Unroot(@"SYSTEM\CurrentControlSet\Enum", key));
            Assert.Equal("5", USBSerialSearcher.Unroot(@"SYSTEM\Other", key));
        }

        /// <summary>
        /// Keys live in one flat dictionary under their full backslash-separated paths. Each key
        /// maps value names to objects.
        /// </summary>
        private class FakeRegistry : IRegistrySearcher
        {
            public readonly Dictionary<string, Dictionary<string, object>> Keys = new Dictionary<string, Dictionary<string, object>>();

            public void Add(string key, params (string Name, object Value)[] values)
            {
                // Trace for "A\B\C": the loop adds "A\B\C", then "A\B", then stops at "A" because
                // it has no backslash, so the top segment never becomes a key of its own.
                for (var parent = key; parent.Contains("\\"); parent = parent.Substring(0, parent.LastIndexOf('\\')))
                    if (!Keys.ContainsKey(parent))
                        Keys[parent] = new Dictionary<string, object>();
                // A later Add for the same key and name overwrites the earlier value.
                foreach (var value in values)
                    Keys[key][value.Name] = value.Value;
            }

            /// <summary>
            /// Only direct children are returned: the prefix is stripped, and names that still
            /// contain a backslash lie deeper and are dropped.
            /// </summary>
            public string[] GetSubNames(string key) => Keys.Keys.Where(k => k.StartsWith(key + "\\"))
                .Select(k => k.Substring(key.Length + 1)).Where(k => !k.Contains("\\")).ToArray();

            public string[] GetValueNames(string key) => Keys.TryGetValue(key, out var v) ? v.Keys.ToArray() : new string[0];

            /// <summary>
            /// A missing key or value gives "". Any other object is turned into text by string
            /// interpolation.
            /// </summary>
            public string GetValue(string key, string value) => Keys.TryGetValue(key, out var v) && v.TryGetValue(value, out var o) ? $"{o}" : "";

            /// <summary>
            /// The result is null when the value is missing or is not a string array.
            /// </summary>
            public string[] GetValues(string key, string value) => Keys.TryGetValue(key, out var v) && v.TryGetValue(value, out var o) ? o as string[] : null;
        }
    }
}
