/*
 * Serves as the main window: three panels share one spot (status, configure, debug), and ShowPanel
 * shows one of them while disabling the menu item that leads to it. At startup the device manager
 * scans once, and then deviceTimer runs a fresh scan on bgWorker every tick. Each
 * DeviceStateChanged rewrites the status label, but only while mnuStatus is disabled, which marks
 * the status view as active. The configure panel edits the shared DeviceSettings list from
 * ISettings and saves it back. The update check and About reuse the status panel. The window can
 * be hidden to the tray, and allowShowDisplay keeps it hidden across restarts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ZennoTro.Controls;
using ZennoTro.Logic;
using ZennoTro.Properties;
using ZennoTro.Style;

namespace ZennoTro
{

    public partial class MainForm : Form
    {
        readonly IDeviceManager _deviceManager;
        readonly ISettings _settings;

        /// <summary>
        /// Client-relative point of the last left press, on whichever control received it;
        /// MouseMove shifts the form by the offset from here.
        /// </summary>
        Point mouseDownPoint;

        /// <summary>
        /// Set only when an update check finds a newer version; StatusDetailClicked opens it.
        /// </summary>
        string downloadUrl;

        /// <summary>
        /// Rolling buffer that holds at most the 25 most recent log entries.
        /// </summary>
        readonly Queue<string> logLines = new Queue<string>();

        /// <summary>
        /// Gate read by SetVisibleCore: while false, every request to show the form is turned into
        /// a hide.
        /// </summary>
        bool allowShowDisplay = true;
        /// <summary>
        /// Countdown of Ctrl key presses; the debug view unlocks when it reaches 1.
        /// </summary>
        int ctrlCount = 10;

        #region Main

        public MainForm(IDeviceManager deviceManager, ISettings settings)
        {
            _deviceManager = deviceManager;
            _settings = settings;

            // Must run before the lines below, which use the controls it creates.
            InitializeComponent();

            // Both combos are designer-set to show DisplayName and to return ConfigName as
            // SelectedValue, which is the string stored in StartApp and CustomKeys.
            cmbTriggerApp.DataSource = Program.Apps;
            cmbCustomTrigger.DataSource = Program.KeyStrokes;

            // Stacks the three panels at one position so only the one left Visible by ShowPanel
            // shows.
            pnlConfigure.Location = pnlStatus.Location = pnlDebug.Location = new Point(10, 30);
            pnlConfigure.Width = pnlStatus.Width = pnlDebug.Width = Width - 50;
            pnlDebug.Height = 200;

            ShowStatus();

            ForeColor = Color.FromArgb(72, 167, 231);

            ZennoTroMenuStripStyle.Apply(menu);

            // Settings are read before scanning starts, so the first status lines can find
            // friendly names.
            _settings.Read();
            // A saved tray preference closes the gate before the form is first shown, so startup
            // stays in the tray.
            if (_settings.OnTray)
                allowShowDisplay = false;

            StartScanning();
        }

        #endregion

        #region UI

        void StartScanning()
        {
            // Subscribes before the first Scan so that scan's state change is not missed.
            _deviceManager.DeviceStateChanged += DeviceManager_DeviceStateChanged;
            _deviceManager.Scan();
            // Later scans come from deviceTimer_Tick through bgWorker.
            deviceTimer.Enabled = true;
        }

        private void MainForm_VisibleChanged(object sender, EventArgs e)
        {
            // Catches up on state changes that happened while hidden, since
            // SetMixerInterfaceStatus skips the label when not Visible.
            if (Visible)
                DeviceManager_DeviceStateChanged(this, EventArgs.Empty);
        }

        protected override void SetVisibleCore(bool value)
        {
            // With the gate closed this always passes false, whatever the caller asked for.
            base.SetVisibleCore(allowShowDisplay ? value : allowShowDisplay);
        }

        private void MainForm_MouseMove(object sender, MouseEventArgs e)
        {
            // Example: pressed at (10,5), now at (14,8), so the form moves 4 right and 3 down; the
            // press point stays under the cursor.
            if (e.Button == MouseButtons.Left)
                Location = new Point((Location.X + (e.X - mouseDownPoint.X)), (Location.Y + (e.Y - mouseDownPoint.Y)));
        }

        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                mouseDownPoint = e.Location;
        }

        internal void startMinimizedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToTray();
        }

        private void ToTray()
        {
            // Hides first, while the gate is still open; the gate then keeps later show requests
            // out. The setting is written only when it changes.
            Hide();
            allowShowDisplay = false;
            if (!_settings.OnTray)
            {
                _settings.OnTray = true;
                _settings.Save();
            }
        }

        internal void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        public void trayIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // Reopens the gate before Show, or SetVisibleCore would turn the show into a hide.
            allowShowDisplay = true;
            Show();
            _settings.OnTray = false;
            _settings.Save();
            WindowState = FormWindowState.Normal;
        }

        public void InitConfigure()
        {
            // Colours are applied on each visit, as the constructor changes ForeColor after the
            // designer's colours were set.
            lstDevices.ForeColor = ForeColor;
            txtFriendlyName.ForeColor = ForeColor;
            cmbTriggerApp.ForeColor = ForeColor;
            cmbCustomTrigger.ForeColor = ForeColor;
            txtCustomAppName.ForeColor = ForeColor;
            txtHttpTrue.ForeColor = ForeColor;
            txtHttpFalse.ForeColor = ForeColor;

            lstDevices.BackColor = Color.Black;

            txtFriendlyName.BorderColor = ForeColor;
            txtLog.BorderColor = ForeColor;
            txtCustomAppName.BorderColor = ForeColor;
            txtHttpTrue.BorderColor = ForeColor;
            txtHttpFalse.BorderColor = ForeColor;

            PopulateGrid();
        }

        public void PopulateGrid()
        {
            lstDevices.Items.Clear();
            foreach (var device in _settings.DeviceSettings)
            {
                // The ID is the item text; the selection and Forget handlers look the device up by
                // it.
                var item = new ListViewItem(device.ID);
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, device.FriendlyName));

                lstDevices.Items.Add(item);
            }

            // The list is designer-set as not scrollable, so it is resized to fit every row.
            lstDevices.Height = GetGridHeight();
        }

        int GetGridHeight()
        {
            // Margins plus the height of each row; an empty list gets just the margins.
            var height = lstDevices.Margin.Top + lstDevices.Margin.Bottom;

            for (int i = 0; i < lstDevices.Items.Count; i++)
                height += lstDevices.Items[i].GetBounds(ItemBoundsPortion.Entire).Height;

            return height;
        }

        private void lstDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // No selection gives a null id, which matches no device, so every editor field is
            // cleared to empty or unchecked.
            string id = lstDevices.SelectedItems.Count > 0 ? lstDevices.SelectedItems[0].Text : null;
            // SingleOrDefault throws if two settings share an ID.
            var device = _settings.DeviceSettings.SingleOrDefault(cs => cs.ID == id);

            lblID.Text = device?.ID;
            txtFriendlyName.Text = device?.FriendlyName;
            chkTipRingHigh.Checked = device?.TriggerOnTipRingHigh ?? false;
            chkTipRingLow.Checked = device?.TriggerOnTipRingLow ?? false;
            chkRingSleeveHigh.Checked = device?.TriggerOnRingSleeveHigh ?? false;
            chkRingSleeveLow.Checked = device?.TriggerOnRingSleeveLow ?? false;
            chkTipSleeveHigh.Checked = device?.TriggerOnTipSleeveHigh ?? false;
            chkTipSleeveLow.Checked = device?.TriggerOnTipSleeveLow ?? false;

            cmbTriggerApp.SelectedValue = device?.StartApp ?? "";
            txtCustomAppName.Text = device?.CustomApp ?? "";
            cmbCustomTrigger.SelectedValue = device?.CustomKeys ?? "";
            txtHttpTrue.Text = device?.HttpTrueUrl ?? "";
            txtHttpFalse.Text = device?.HttpFalseUrl ?? "";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Uses the ID shown in the editor rather than the list selection, so it saves the
            // device last loaded into the editor.
            string id = lblID.Text;

            var device = _settings.DeviceSettings.SingleOrDefault(cs => cs.ID == id);
            if (device != null)
            {
                device.ID = lblID.Text;
                device.FriendlyName = txtFriendlyName.Text;
                device.TriggerOnTipRingHigh = chkTipRingHigh.Checked;
                device.TriggerOnTipRingLow = chkTipRingLow.Checked;
                device.TriggerOnRingSleeveHigh = chkRingSleeveHigh.Checked;
                device.TriggerOnRingSleeveLow = chkRingSleeveLow.Checked;
                device.TriggerOnTipSleeveHigh = chkTipSleeveHigh.Checked;
                device.TriggerOnTipSleeveLow = chkTipSleeveLow.Checked;
                device.StartApp = cmbTriggerApp.SelectedValue as string;
                // Index 0 of the keystroke list is treated as start/stop, and only for the
                // "custom" app.
                device.CustomStartStop = device.StartApp == "custom" && cmbCustomTrigger.SelectedIndex == 0;
                // Interpolation turns a null SelectedValue into an empty string.
                device.CustomKeys = $"{cmbCustomTrigger.SelectedValue}";
                // The custom app name is kept only when "custom" is chosen; otherwise it is
                // cleared.
                device.CustomApp = device.StartApp == "custom" ? txtCustomAppName.Text : "";
                device.HttpTrueUrl = txtHttpTrue.Text;
                device.HttpFalseUrl = txtHttpFalse.Text;

                _settings.Save();
                // Rebuilds the list so a changed friendly name shows at once.
                PopulateGrid();
            }
        }

        private void btnForget_Click(object sender, EventArgs e)
        {
            string id = lstDevices.SelectedItems.Count > 0 ? lstDevices.SelectedItems[0].Text : null;

            var device = _settings.DeviceSettings.SingleOrDefault(cs => cs.ID == id);
            if (device != null)
            {
                // The lock keeps the serial thread's lookups out while the list shrinks, as
                // DeviceManager does while it grows.
                lock (_settings.DeviceSettings)
                    _settings.DeviceSettings.Remove(device);
                _settings.Save();
                PopulateGrid();
            }
        }

        internal void mnuConfigure_Click(object sender, EventArgs e)
        {
            ShowConfigure();
        }

        internal void mnuDebug_Click(object sender, EventArgs e)
        {
            ShowDebug();
        }

        internal void mnuStatus_Click(object sender, EventArgs e)
        {
            // Fills the label at once instead of waiting for the next state change.
            ShowStatus();
            SetMixerInterfaceStatus();
        }

        public void ShowConfigure()
        {
            ShowPanel(pnlConfigure, mnuConfigure);
            InitConfigure();
        }

        public void ShowStatus()
        {
            ShowPanel(pnlStatus, mnuStatus);
            lblStatusHeader.Text = Resources.MixerInterfaceConnectionStatus;
        }

        public void ShowUpdates()
        {
            // Disables mnuUpdates rather than mnuStatus, so DeviceManager_DeviceStateChanged
            // leaves the update text alone.
            ShowPanel(pnlStatus, mnuUpdates);
            lblStatusHeader.Text = Resources.UpdateStatus;
        }

        public void ShowAbout()
        {
            ShowPanel(pnlStatus, mnuAbout);
            lblStatusHeader.Text = Resources.About;
        }

        public void ShowDebug()
        {
            ShowPanel(pnlDebug, mnuDebug);
        }

        void ShowPanel(Panel visiblePanel, ToolStripMenuItem disabledItem)
        {
            new[] { pnlConfigure, pnlStatus, pnlDebug }.ToList().ForEach(p => p.Visible = p == visiblePanel);
            new[] { mnuConfigure, mnuStatus, mnuDebug, mnuUpdates, mnuAbout }.ToList().ForEach(i => i.Enabled = i != disabledItem);

            // Removing a handler that was never added does nothing. Each panel switch drops the
            // download link, and repeated update checks never stack handlers.
            lblStatusDetail.Click -= StatusDetailClicked;
        }

        #endregion

        #region Mixer Interface Status

        private void DeviceManager_DeviceStateChanged(object sender, EventArgs e)
        {
            // A disabled mnuStatus means the status view is the one showing.
            if (!mnuStatus.Enabled)
                SetMixerInterfaceStatus();
        }

        private void SetMixerInterfaceStatus()
        {
            var sb = new StringBuilder();

            foreach (var device in _deviceManager.Devices)
            {
                DeviceSettings settings;
                // Read under the same lock that Forget and the device manager take on this list.
                lock (_settings.DeviceSettings)
                    settings = _settings.DeviceSettings.SingleOrDefault(dev => dev.ID == device.UniqueID);

                // Joins the resource names of the set flags, in TR, TS, RS order; with TR and RS
                // set it gives those two names separated by ", ".
                string status = String.Join(", ", new[] {
                    device.State.HasFlag(States.TR) ? Resources.TipRing : null,
                    device.State.HasFlag(States.TS) ? Resources.TipSleeve : null,
                    device.State.HasFlag(States.RS) ? Resources.RingSleeve : null
                }.Where(s => s != null));

                // A device with no settings and no flags gives just " (ID)". The ": " appears only
                // when some flag is set.
                sb.AppendLine(settings?.FriendlyName + (!String.IsNullOrWhiteSpace(status) ? ": " : "") + status + " (" + device.UniqueID + ")");
            }

            if (Visible)
                lblStatusDetail.Invoke(new MethodInvoker(() => { lblStatusDetail.Text = sb.ToString(); }));
        }

        private void Logger_OnEntryLogged(Logger.Level level, string value)
        {
            logLines.Enqueue($"{level}: {value}");
            // Trims after each add, so the 26th entry pushes out the oldest.
            if (logLines.Count > 25)
                logLines.Dequeue();

            // The log event may fire on any thread, so the textbox is updated through Invoke and
            // scrolled to the newest line.
            txtLog.Invoke(new MethodInvoker(() =>
            {
                txtLog.Text = string.Join(Environment.NewLine, logLines);
                txtLog.SelectionStart = txtLog.Text.Length;
                txtLog.ScrollToCaret();
            }));
        }

        private void deviceTimer_Tick(object sender, EventArgs e)
        {
            // Skips the tick while the previous scan still runs; RunWorkerAsync throws if the
            // worker is busy.
            if (!bgWorker.IsBusy)
                bgWorker.RunWorkerAsync();
        }

        #endregion

        #region Check for Updates

        internal void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowUpdates();
            lblStatusDetail.Text = "";

            var checker = new UpdateChecker(GetThisVersion());
            // Runs on the UI thread, so the window waits until the check returns.
            var result = checker.Check();

            if (result.Error)
                lblStatusDetail.Text = Resources.ErrorWhileCheckingForUpdates;
            else if (!result.HasNewVersion)
                lblStatusDetail.Text = Resources.CurrentlyRunningLatestVersion;
            else
            {
                downloadUrl = result.NewVersionDownloadUrl;
                lblStatusDetail.Text = Resources.NewVersionAvailableClickToDownload;
                // Arms the click-to-download only for this result; the next ShowPanel removes it.
                lblStatusDetail.Click += StatusDetailClicked;
            }
        }

        void StatusDetailClicked(object sender, EventArgs e)
        {
            // Hands the stored URL to Process.Start.
            System.Diagnostics.Process.Start(downloadUrl);
        }

        #endregion

        #region Custom Actions

        private void cmbTriggerApp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Interpolation turns a null value into an empty string, which hides both optional
            // groups.
            var selectedValue = $"{cmbTriggerApp.SelectedValue}";
            bool isCustom = selectedValue == "custom",
                isHttp = selectedValue == "httpget";

            txtCustomAppName.Visible = isCustom;
            cmbCustomTrigger.Visible = isCustom;

            // The HTTP boxes sit at the custom controls' position, so only one group is visible at
            // a time.
            txtHttpTrue.Visible = txtHttpFalse.Visible = isHttp;
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                // From 10, nine Ctrl presses bring the count to 1, and the tenth unlocks the debug
                // view. The count keeps falling after that, so the logger is subscribed once.
                if (ctrlCount == 1)
                {
                    mnuDebug.Visible = true;
                    txtLog.ForeColor = ForeColor;
                    Logger.OnEntryLogged += Logger_OnEntryLogged;
                }

                ctrlCount--;
            }
        }

        #endregion

        #region About

        internal void mnuAbout_Click(object sender, EventArgs e)
        {
            ShowAbout();
            lblStatusDetail.Text = string.Format(Resources.ApplicationVersion, GetThisVersion());
        }

        private Version GetThisVersion()
        {
            // Version of the assembly that defines this form's runtime type; About and
            // UpdateChecker both use it.
            return Assembly.GetAssembly(GetType()).GetName().Version;
        }

        #endregion

        #region Device Manager


        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread, so state changes raised during this scan reach the handlers
            // off the UI thread.
            _deviceManager.Scan();
        }

        #endregion
    }
}
