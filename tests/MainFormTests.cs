/*
 * Drives MainForm the way a user would: it finds controls and menu items by name, clicks them, and
 * pumps window messages until background updates show. The tests cover the status text with live
 * emulated interfaces and the About item. They also cover editing, saving and forgetting stored
 * device settings, starting hidden in the tray, unlocking the debug log by key presses, and
 * exiting the message loop. Saved settings are checked by reading them back from the registry
 * through Stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZennoTro;
using ZennoTro.Logic;

namespace ZennoTro.Tests
{
    public class MainFormTests : ProgramTest
    {
        [Fact]
        public void StartShowsTheStatusPanel()
        {
            // The test key is empty at this point, so no interface is known or online.
            using (var form = Start())
            {
                form.Show();

                Assert.True(Find<Panel>(form, "pnlStatus").Visible);
                Assert.Equal("All mixer interfaces offline", Find<Label>(form, "lblStatusHeader").Text);
            }
        }

        [Fact]
        public void StatusListsEachInterfaceWithItsClosedContacts()
        {
            // The emulator starts before the form, so the first scan can find it.
            using (var first = new Emulator("123456"))
            using (var form = Start())
            {
                form.Show();
                var detail = Find<Label>(form, "lblStatusDetail");
                // WaitFor pumps messages, so updates the form applies on its own thread can reach
                // the label. An interface with no contact closed shows only its name and ID.
                Assert.True(WaitFor(() => detail.Text == "ZENNOTRO 123456 (123456)" + Environment.NewLine));

                first.Send(5);
                // After state 5, the closed contacts are listed by name between the friendly name
                // and the ID.
                Assert.True(WaitFor(() => detail.Text == "ZENNOTRO 123456: Tip/Ring, Ring/Sleeve (123456)" + Environment.NewLine));

                // The next scan, at most 5 s later, finds an interface plugged in meanwhile.
                using (new Emulator("654321"))
                    Assert.True(WaitFor(() => detail.Text.EndsWith("(123456)" + Environment.NewLine + "ZENNOTRO 654321 (654321)" + Environment.NewLine)));
            }
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            using (var form = Start())
            {
                form.Show();
                Item(form, "mnuAbout").PerformClick();

                // The version comes from the same assembly that contains MainForm.
                Assert.Equal("ZennoTro " + typeof(MainForm).Assembly.GetName().Version, Find<Label>(form, "lblStatusDetail").Text);
            }
        }

        [Fact]
        public void ConfigureEditsSavesAndForgetsAStoredDevice()
        {
            // Settings are written before the form starts, so the configure list shows a device
            // that is stored but not plugged in.
            new RegistrySettingsEditor(Key).SetSubValues("123456", new Dictionary<string, object>
            {
                { "FriendlyName", "Desk" }, { "StartApp", "foobar" }, { "TriggerOnRingSleeveHigh", true }
            });

            using (var form = Start())
            {
                form.Show();
                Item(form, "mnuConfigure").PerformClick();
                var list = Find<ListView>(form, "lstDevices");
                // SubItems[1] is the column that holds the friendly name.
                Assert.Equal("Desk", list.Items.Cast<ListViewItem>().Single(i => i.Text == "123456").SubItems[1].Text);

                // Selecting a row loads that device's settings into the edit controls.
                list.Items[0].Selected = true;
                // An app that is not in the list became a custom app with the old value.
                Assert.Equal("custom", Find<ComboBox>(form, "cmbTriggerApp").SelectedValue);
                Assert.Equal("foobar", Find<Control>(form, "txtCustomAppName").Text);
                Assert.True(Find<CheckBox>(form, "chkRingSleeveHigh").Checked);

                Find<Control>(form, "txtFriendlyName").Text = "Booth";
                Find<CheckBox>(form, "chkTipRingHigh").Checked = true;
                // The custom app field is expected to be saved as "" once the app changes to
                // httpget.
                Find<ComboBox>(form, "cmbTriggerApp").SelectedValue = "httpget";
                Find<Control>(form, "txtHttpTrue").Text = "http://127.0.0.1/on";
                Find<Control>(form, "txtHttpFalse").Text = "http://127.0.0.1/off";
                Find<Button>(form, "btnSave").PerformClick();
            }

            // Saving writes to the registry, so a fresh read through Stored sees the new values.
            var saved = Stored().DeviceSettings.Single();
            Assert.Equal(("Booth", "httpget", "", "http://127.0.0.1/on", "http://127.0.0.1/off"),
                (saved.FriendlyName, saved.StartApp, saved.CustomApp, saved.HttpTrueUrl, saved.HttpFalseUrl));
            // Tip/Ring was checked here, Ring/Sleeve was kept from the seed, and Tip/Sleeve LOW
            // keeps its default.
            Assert.True(saved.TriggerOnTipRingHigh && saved.TriggerOnRingSleeveHigh && !saved.TriggerOnTipSleeveLow);

            // A new form reads the saved values from the registry, which shows that they
            // persisted.
            using (var form = Start())
            {
                form.Show();
                Item(form, "mnuConfigure").PerformClick();
                Find<ListView>(form, "lstDevices").Items[0].Selected = true;
                Assert.Equal("Booth", Find<Control>(form, "txtFriendlyName").Text);

                // A custom app keeps its name; the first key entry makes it start/stop.
                Find<ComboBox>(form, "cmbTriggerApp").SelectedValue = "custom";
                Find<Control>(form, "txtCustomAppName").Text = "mixxx";
                // Index 0 stores CustomKeys as "StartStop" and sets CustomStartStop.
                Find<ComboBox>(form, "cmbCustomTrigger").SelectedIndex = 0;
                Find<Button>(form, "btnSave").PerformClick();
                saved = Stored().DeviceSettings.Single();
                Assert.Equal(("custom", "mixxx", "StartStop", true), (saved.StartApp, saved.CustomApp, saved.CustomKeys, saved.CustomStartStop));

                Find<ListView>(form, "lstDevices").Items[0].Selected = true;
                // Forget removes the selected device from the stored settings.
                Find<Button>(form, "btnForget").PerformClick();
            }

            Assert.Empty(Stored().DeviceSettings);
        }

        [Fact]
        public void RunOnStartupHidesTheWindowUntilTheTrayIconIsClicked()
        {
            using (var form = Start())
            {
                form.Show();
                // The click both hides the window and stores OnTray in the registry.
                Item(form, "startMinimizedToolStripMenuItem").PerformClick();

                Assert.False(form.Visible);
                Assert.True(Stored().OnTray);
            }

            using (var form = Start())
            {
                form.Show();
                // With OnTray stored, the window stays hidden even after Show.
                Assert.False(form.Visible);

                // The tray handler is called directly with a left click, and it is expected to
                // show the window and clear OnTray.
                form.trayIcon_MouseClick(null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

                Assert.True(form.Visible);
                Assert.False(Stored().OnTray);
            }
        }

        /// <summary>
        /// The subclass exists to reach the protected OnKeyDown. Each press carries the Control key
        /// code together with the Control modifier.
        /// </summary>
        private class KeyboardForm : MainForm
        {
            public KeyboardForm(Settings settings) : base(Manager(settings), settings) { }

            public void PressControl() => OnKeyDown(new KeyEventArgs(Keys.ControlKey | Keys.Control));
        }

        [Fact]
        public void TenControlPressesShowTheDebugLog()
        {
            using (var form = new KeyboardForm(new Settings(new RegistrySettingsEditor(Key))))
            {
                form.Show();
                for (int i = 0; i < 9; i++)
                    form.PressControl();
                // Nine presses are not enough to make the debug item available.
                Assert.False(Item(form, "mnuDebug").Available);

                // Presses after the tenth must not subscribe the log a second time.
                for (int i = 0; i < 3; i++)
                    form.PressControl();
                // The tenth press makes the item available, and the later presses must leave it
                // that way.
                Assert.True(Item(form, "mnuDebug").Available);
                Item(form, "mnuDebug").PerformClick();
                Assert.True(Find<Panel>(form, "pnlDebug").Visible);

                // Trace: 30 lines are logged, and the log keeps the last 25, numbers 5 to 29, each
                // prefixed with "General: ". A second subscription would write each line twice and
                // fail the comparison.
                for (int i = 0; i < 30; i++)
                    Logger.Log("line " + i);

                var lines = Find<Control>(form, "txtLog").Text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                Assert.Equal(Enumerable.Range(5, 25).Select(i => "General: line " + i), lines);
            }
        }

        [Fact]
        public void ExitEndsTheProgram()
        {
            var form = Start();
            var timedOut = false;
            // A WinForms timer ticks on the UI thread, so after 10 s it can end the loop and turn
            // a hang into a failed assertion.
            var guard = new Timer { Interval = 10000 };
            guard.Tick += (s, e) => { timedOut = true; Application.ExitThread(); };
            // The Exit click happens only once the form is shown, inside the running message loop.
            form.Shown += (s, e) => { guard.Start(); Item(form, "exitToolStripMenuItem").PerformClick(); };

            Application.Run(form);
            guard.Dispose();

            Assert.False(timedOut);
            // Returning from Application.Run with the form disposed shows that Exit closed it.
            Assert.True(form.IsDisposed);
        }
    }
}
