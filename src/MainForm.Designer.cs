namespace ZennoTro
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // Mono's NotifyIcon(IContainer) leaves the icon out of components; its finalizer
                // would then touch the display while the program exits.
                trayIcon.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.menu = new System.Windows.Forms.MenuStrip();
            this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigure = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.startMinimizedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.lblStatusHeader = new System.Windows.Forms.Label();
            this.lblStatusDetail = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.pnlConfigure = new System.Windows.Forms.Panel();
            this.cmbCustomTrigger = new System.Windows.Forms.ComboBox();
            this.txtCustomAppName = new ZennoTro.Controls.BorderedTextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnForget = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.lstDevices = new System.Windows.Forms.ListView();
            this.colUniqueID = new System.Windows.Forms.ColumnHeader();
            this.colFriendlyName = new System.Windows.Forms.ColumnHeader();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbTriggerApp = new System.Windows.Forms.ComboBox();
            this.chkTipSleeveLow = new System.Windows.Forms.CheckBox();
            this.chkTipSleeveHigh = new System.Windows.Forms.CheckBox();
            this.chkRingSleeveLow = new System.Windows.Forms.CheckBox();
            this.chkRingSleeveHigh = new System.Windows.Forms.CheckBox();
            this.chkTipRingLow = new System.Windows.Forms.CheckBox();
            this.chkTipRingHigh = new System.Windows.Forms.CheckBox();
            this.lblID = new System.Windows.Forms.Label();
            this.txtFriendlyName = new ZennoTro.Controls.BorderedTextBox();
            this.deviceTimer = new System.Windows.Forms.Timer(this.components);
            this.pnlDebug = new System.Windows.Forms.Panel();
            this.txtLog = new ZennoTro.Controls.BorderedTextBox();
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.txtHttpTrue = new ZennoTro.Controls.BorderedTextBox();
            this.txtHttpFalse = new ZennoTro.Controls.BorderedTextBox();
            this.menu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlStatus.SuspendLayout();
            this.pnlConfigure.SuspendLayout();
            this.pnlDebug.SuspendLayout();
            this.SuspendLayout();
            // 
            // trayIcon
            // 
            this.trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("trayIcon.Icon")));
            this.trayIcon.Visible = true;
            this.trayIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.trayIcon_MouseClick);
            // 
            // menu
            // 
            this.menu.BackColor = System.Drawing.Color.White;
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.windowToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menu.Location = new System.Drawing.Point(0, 0);
            this.menu.Name = "menu";
            this.menu.Padding = new System.Windows.Forms.Padding(11, 2, 0, 2);
            this.menu.Size = new System.Drawing.Size(803, 24);
            this.menu.TabIndex = 0;
            this.menu.Text = "menuStrip1";
            this.menu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.menu.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            // 
            // windowToolStripMenuItem
            // 
            this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfigure,
            this.mnuDebug,
            this.mnuStatus,
            this.startMinimizedToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            this.windowToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
            this.windowToolStripMenuItem.Text = global::ZennoTro.Properties.Resources.Window;
            // 
            // mnuConfigure
            // 
            this.mnuConfigure.Name = "mnuConfigure";
            this.mnuConfigure.Size = new System.Drawing.Size(144, 22);
            this.mnuConfigure.Text = global::ZennoTro.Properties.Resources.Configure;
            this.mnuConfigure.Click += new System.EventHandler(this.mnuConfigure_Click);
            // 
            // mnuDebug
            // 
            this.mnuDebug.Name = "mnuDebug";
            this.mnuDebug.Size = new System.Drawing.Size(144, 22);
            this.mnuDebug.Text = global::ZennoTro.Properties.Resources.Debug;
            this.mnuDebug.Visible = false;
            this.mnuDebug.Click += new System.EventHandler(this.mnuDebug_Click);
            // 
            // mnuStatus
            // 
            this.mnuStatus.Name = "mnuStatus";
            this.mnuStatus.Size = new System.Drawing.Size(144, 22);
            this.mnuStatus.Text = global::ZennoTro.Properties.Resources.Status;
            this.mnuStatus.Click += new System.EventHandler(this.mnuStatus_Click);
            // 
            // startMinimizedToolStripMenuItem
            // 
            this.startMinimizedToolStripMenuItem.Name = "startMinimizedToolStripMenuItem";
            this.startMinimizedToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.startMinimizedToolStripMenuItem.Text = global::ZennoTro.Properties.Resources.TrayStartup;
            this.startMinimizedToolStripMenuItem.Click += new System.EventHandler(this.startMinimizedToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.exitToolStripMenuItem.Text = global::ZennoTro.Properties.Resources.Exit;
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUpdates,
            this.mnuAbout});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = global::ZennoTro.Properties.Resources.Help;
            // 
            // mnuUpdates
            // 
            this.mnuUpdates.Name = "mnuUpdates";
            this.mnuUpdates.Size = new System.Drawing.Size(170, 22);
            this.mnuUpdates.Text = global::ZennoTro.Properties.Resources.CheckForUpdates;
            this.mnuUpdates.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(170, 22);
            this.mnuAbout.Text = global::ZennoTro.Properties.Resources.About;
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // lblStatusHeader
            // 
            this.lblStatusHeader.AutoSize = true;
            this.lblStatusHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblStatusHeader.Location = new System.Drawing.Point(8, 28);
            this.lblStatusHeader.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblStatusHeader.Name = "lblStatusHeader";
            this.lblStatusHeader.Size = new System.Drawing.Size(242, 20);
            this.lblStatusHeader.TabIndex = 1;
            this.lblStatusHeader.Text = global::ZennoTro.Properties.Resources.MixerInterfaceConnectionStatus;
            this.lblStatusHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.lblStatusHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            // 
            // lblStatusDetail
            // 
            this.lblStatusDetail.AutoSize = true;
            this.lblStatusDetail.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.lblStatusDetail.Location = new System.Drawing.Point(8, 64);
            this.lblStatusDetail.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblStatusDetail.Name = "lblStatusDetail";
            this.lblStatusDetail.Size = new System.Drawing.Size(101, 25);
            this.lblStatusDetail.TabIndex = 2;
            this.lblStatusDetail.Text = global::ZennoTro.Properties.Resources.Unknown;
            this.lblStatusDetail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.lblStatusDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(320, 260);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(458, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            // 
            // pnlStatus
            // 
            this.pnlStatus.AutoSize = true;
            this.pnlStatus.BackColor = System.Drawing.Color.Black;
            this.pnlStatus.Controls.Add(this.lblStatusHeader);
            this.pnlStatus.Controls.Add(this.lblStatusDetail);
            this.pnlStatus.Location = new System.Drawing.Point(8, 36);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(780, 220);
            this.pnlStatus.TabIndex = 5;
            this.pnlStatus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.pnlStatus.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            // 
            // pnlConfigure
            // 
            this.pnlConfigure.Controls.Add(this.txtHttpFalse);
            this.pnlConfigure.Controls.Add(this.txtHttpTrue);
            this.pnlConfigure.Controls.Add(this.cmbCustomTrigger);
            this.pnlConfigure.Controls.Add(this.txtCustomAppName);
            this.pnlConfigure.Controls.Add(this.btnSave);
            this.pnlConfigure.Controls.Add(this.btnForget);
            this.pnlConfigure.Controls.Add(this.label4);
            this.pnlConfigure.Controls.Add(this.lstDevices);
            this.pnlConfigure.Controls.Add(this.label3);
            this.pnlConfigure.Controls.Add(this.label2);
            this.pnlConfigure.Controls.Add(this.label1);
            this.pnlConfigure.Controls.Add(this.cmbTriggerApp);
            this.pnlConfigure.Controls.Add(this.chkTipSleeveLow);
            this.pnlConfigure.Controls.Add(this.chkTipSleeveHigh);
            this.pnlConfigure.Controls.Add(this.chkRingSleeveLow);
            this.pnlConfigure.Controls.Add(this.chkRingSleeveHigh);
            this.pnlConfigure.Controls.Add(this.chkTipRingLow);
            this.pnlConfigure.Controls.Add(this.chkTipRingHigh);
            this.pnlConfigure.Controls.Add(this.lblID);
            this.pnlConfigure.Controls.Add(this.txtFriendlyName);
            this.pnlConfigure.Location = new System.Drawing.Point(32, 28);
            this.pnlConfigure.Name = "pnlConfigure";
            this.pnlConfigure.Size = new System.Drawing.Size(775, 224);
            this.pnlConfigure.TabIndex = 6;
            this.pnlConfigure.Visible = false;
            this.pnlConfigure.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.pnlConfigure.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            // 
            // cmbCustomTrigger
            // 
            this.cmbCustomTrigger.BackColor = System.Drawing.Color.Black;
            this.cmbCustomTrigger.DisplayMember = "DisplayName";
            this.cmbCustomTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCustomTrigger.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbCustomTrigger.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.cmbCustomTrigger.FormattingEnabled = true;
            this.cmbCustomTrigger.Location = new System.Drawing.Point(596, 164);
            this.cmbCustomTrigger.Name = "cmbCustomTrigger";
            this.cmbCustomTrigger.Size = new System.Drawing.Size(128, 24);
            this.cmbCustomTrigger.TabIndex = 32;
            this.cmbCustomTrigger.ValueMember = "ConfigName";
            // 
            // txtCustomAppName
            // 
            this.txtCustomAppName.BackColor = System.Drawing.Color.Black;
            this.txtCustomAppName.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.txtCustomAppName.Location = new System.Drawing.Point(384, 165);
            this.txtCustomAppName.Name = "txtCustomAppName";
            this.txtCustomAppName.Size = new System.Drawing.Size(208, 23);
            this.txtCustomAppName.TabIndex = 31;
            // 
            // btnSave
            // 
            this.btnSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(73, 78, 83);
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.btnSave.Location = new System.Drawing.Point(480, 192);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(88, 28);
            this.btnSave.TabIndex = 30;
            this.btnSave.Text = global::ZennoTro.Properties.Resources.Save;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnForget
            // 
            this.btnForget.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(73, 78, 83);
            this.btnForget.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnForget.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.btnForget.Location = new System.Drawing.Point(384, 192);
            this.btnForget.Name = "btnForget";
            this.btnForget.Size = new System.Drawing.Size(88, 28);
            this.btnForget.TabIndex = 29;
            this.btnForget.Text = global::ZennoTro.Properties.Resources.Forget;
            this.btnForget.UseVisualStyleBackColor = true;
            this.btnForget.Click += new System.EventHandler(this.btnForget_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.label4.Location = new System.Drawing.Point(302, 142);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 16);
            this.label4.TabIndex = 28;
            this.label4.Text = "App";
            // 
            // lstDevices
            // 
            this.lstDevices.BackColor = System.Drawing.Color.Black;
            this.lstDevices.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colUniqueID,
            this.colFriendlyName});
            this.lstDevices.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.lstDevices.FullRowSelect = true;
            this.lstDevices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstDevices.HideSelection = false;
            this.lstDevices.Location = new System.Drawing.Point(4, 12);
            this.lstDevices.MultiSelect = false;
            this.lstDevices.Name = "lstDevices";
            this.lstDevices.Scrollable = false;
            this.lstDevices.Size = new System.Drawing.Size(292, 204);
            this.lstDevices.TabIndex = 15;
            this.lstDevices.UseCompatibleStateImageBehavior = false;
            this.lstDevices.View = System.Windows.Forms.View.Details;
            this.lstDevices.SelectedIndexChanged += new System.EventHandler(this.lstDevices_SelectedIndexChanged);
            // 
            // colUniqueID
            // 
            this.colUniqueID.Text = global::ZennoTro.Properties.Resources.ID;
            this.colUniqueID.Width = 70;
            // 
            // colFriendlyName
            // 
            this.colFriendlyName.Text = global::ZennoTro.Properties.Resources.NameLabel;
            this.colFriendlyName.Width = 220;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.label3.Location = new System.Drawing.Point(302, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 16);
            this.label3.TabIndex = 27;
            this.label3.Text = global::ZennoTro.Properties.Resources.Trigger;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.label2.Location = new System.Drawing.Point(302, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 16);
            this.label2.TabIndex = 26;
            this.label2.Text = global::ZennoTro.Properties.Resources.NameLabel;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.label1.Location = new System.Drawing.Point(302, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(22, 16);
            this.label1.TabIndex = 25;
            this.label1.Text = global::ZennoTro.Properties.Resources.ID;
            // 
            // cmbTriggerApp
            // 
            this.cmbTriggerApp.BackColor = System.Drawing.Color.Black;
            this.cmbTriggerApp.DisplayMember = "DisplayName";
            this.cmbTriggerApp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTriggerApp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbTriggerApp.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.cmbTriggerApp.FormattingEnabled = true;
            this.cmbTriggerApp.Items.AddRange(new object[] {
            "spotify",
            "tidal",
            "vlc",
            "chrome"});
            this.cmbTriggerApp.Location = new System.Drawing.Point(384, 138);
            this.cmbTriggerApp.Name = "cmbTriggerApp";
            this.cmbTriggerApp.Size = new System.Drawing.Size(340, 24);
            this.cmbTriggerApp.TabIndex = 24;
            this.cmbTriggerApp.ValueMember = "ConfigName";
            this.cmbTriggerApp.SelectedIndexChanged += new System.EventHandler(this.cmbTriggerApp_SelectedIndexChanged);
            // 
            // chkTipSleeveLow
            // 
            this.chkTipSleeveLow.AutoSize = true;
            this.chkTipSleeveLow.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.chkTipSleeveLow.Location = new System.Drawing.Point(579, 108);
            this.chkTipSleeveLow.Name = "chkTipSleeveLow";
            this.chkTipSleeveLow.Size = new System.Drawing.Size(133, 20);
            this.chkTipSleeveLow.TabIndex = 23;
            this.chkTipSleeveLow.Text = global::ZennoTro.Properties.Resources.TipSleeveLow;
            this.chkTipSleeveLow.UseVisualStyleBackColor = true;
            // 
            // chkTipSleeveHigh
            // 
            this.chkTipSleeveHigh.AutoSize = true;
            this.chkTipSleeveHigh.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.chkTipSleeveHigh.Location = new System.Drawing.Point(384, 108);
            this.chkTipSleeveHigh.Name = "chkTipSleeveHigh";
            this.chkTipSleeveHigh.Size = new System.Drawing.Size(135, 20);
            this.chkTipSleeveHigh.TabIndex = 22;
            this.chkTipSleeveHigh.Text = global::ZennoTro.Properties.Resources.TipSleeveHigh;
            this.chkTipSleeveHigh.UseVisualStyleBackColor = true;
            // 
            // chkRingSleeveLow
            // 
            this.chkRingSleeveLow.AutoSize = true;
            this.chkRingSleeveLow.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.chkRingSleeveLow.Location = new System.Drawing.Point(579, 88);
            this.chkRingSleeveLow.Name = "chkRingSleeveLow";
            this.chkRingSleeveLow.Size = new System.Drawing.Size(140, 20);
            this.chkRingSleeveLow.TabIndex = 21;
            this.chkRingSleeveLow.Text = global::ZennoTro.Properties.Resources.RingSleeveLow;
            this.chkRingSleeveLow.UseVisualStyleBackColor = true;
            // 
            // chkRingSleeveHigh
            // 
            this.chkRingSleeveHigh.AutoSize = true;
            this.chkRingSleeveHigh.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.chkRingSleeveHigh.Location = new System.Drawing.Point(384, 88);
            this.chkRingSleeveHigh.Name = "chkRingSleeveHigh";
            this.chkRingSleeveHigh.Size = new System.Drawing.Size(142, 20);
            this.chkRingSleeveHigh.TabIndex = 20;
            this.chkRingSleeveHigh.Text = global::ZennoTro.Properties.Resources.RingSleeveHigh;
            this.chkRingSleeveHigh.UseVisualStyleBackColor = true;
            // 
            // chkTipRingLow
            // 
            this.chkTipRingLow.AutoSize = true;
            this.chkTipRingLow.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.chkTipRingLow.Location = new System.Drawing.Point(579, 68);
            this.chkTipRingLow.Name = "chkTipRingLow";
            this.chkTipRingLow.Size = new System.Drawing.Size(116, 20);
            this.chkTipRingLow.TabIndex = 19;
            this.chkTipRingLow.Text = global::ZennoTro.Properties.Resources.TipRingLow;
            this.chkTipRingLow.UseVisualStyleBackColor = true;
            // 
            // chkTipRingHigh
            // 
            this.chkTipRingHigh.AutoSize = true;
            this.chkTipRingHigh.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.chkTipRingHigh.Location = new System.Drawing.Point(384, 68);
            this.chkTipRingHigh.Name = "chkTipRingHigh";
            this.chkTipRingHigh.Size = new System.Drawing.Size(118, 20);
            this.chkTipRingHigh.TabIndex = 18;
            this.chkTipRingHigh.Text = global::ZennoTro.Properties.Resources.TipRingHigh;
            this.chkTipRingHigh.UseVisualStyleBackColor = true;
            // 
            // lblID
            // 
            this.lblID.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.lblID.Location = new System.Drawing.Point(384, 14);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(100, 16);
            this.lblID.TabIndex = 17;
            this.lblID.Text = "<ID>";
            // 
            // txtFriendlyName
            // 
            this.txtFriendlyName.BackColor = System.Drawing.Color.Black;
            this.txtFriendlyName.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.txtFriendlyName.Location = new System.Drawing.Point(384, 34);
            this.txtFriendlyName.Name = "txtFriendlyName";
            this.txtFriendlyName.Size = new System.Drawing.Size(344, 23);
            this.txtFriendlyName.TabIndex = 16;
            // 
            // deviceTimer
            // 
            this.deviceTimer.Interval = 5000;
            this.deviceTimer.Tick += new System.EventHandler(this.deviceTimer_Tick);
            // 
            // pnlDebug
            // 
            this.pnlDebug.Controls.Add(this.txtLog);
            this.pnlDebug.Location = new System.Drawing.Point(64, 264);
            this.pnlDebug.Name = "pnlDebug";
            this.pnlDebug.Size = new System.Drawing.Size(156, 44);
            this.pnlDebug.TabIndex = 7;
            this.pnlDebug.Visible = false;
            // 
            // txtLog
            // 
            this.txtLog.BackColor = System.Drawing.Color.Black;
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Font = new System.Drawing.Font("Verdana", 8F);
            this.txtLog.Location = new System.Drawing.Point(0, 0);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(156, 44);
            this.txtLog.TabIndex = 19;
            // 
            // bgWorker
            // 
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            // 
            // txtHttpTrue
            // 
            this.txtHttpTrue.BackColor = System.Drawing.Color.Black;
            this.txtHttpTrue.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.txtHttpTrue.Location = new System.Drawing.Point(384, 164);
            this.txtHttpTrue.Name = "txtHttpTrue";
            this.txtHttpTrue.Size = new System.Drawing.Size(168, 23);
            this.txtHttpTrue.TabIndex = 33;
            this.txtHttpTrue.Visible = false;
            // 
            // txtHttpFalse
            // 
            this.txtHttpFalse.BackColor = System.Drawing.Color.Black;
            this.txtHttpFalse.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.txtHttpFalse.Location = new System.Drawing.Point(556, 164);
            this.txtHttpFalse.Name = "txtHttpFalse";
            this.txtHttpFalse.Size = new System.Drawing.Size(168, 23);
            this.txtHttpFalse.TabIndex = 34;
            this.txtHttpFalse.Visible = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(803, 324);
            this.ControlBox = false;
            this.Controls.Add(this.pnlDebug);
            this.Controls.Add(this.pnlConfigure);
            this.Controls.Add(this.pnlStatus);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.menu);
            this.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.ForeColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menu;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Opacity = 0.9D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.VisibleChanged += new System.EventHandler(this.MainForm_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            this.menu.ResumeLayout(false);
            this.menu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlStatus.ResumeLayout(false);
            this.pnlStatus.PerformLayout();
            this.pnlConfigure.ResumeLayout(false);
            this.pnlConfigure.PerformLayout();
            this.pnlDebug.ResumeLayout(false);
            this.pnlDebug.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NotifyIcon trayIcon;
        private System.Windows.Forms.MenuStrip menu;
        private System.Windows.Forms.Label lblStatusHeader;
        private System.Windows.Forms.Label lblStatusDetail;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startMinimizedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Panel pnlStatus;
        private System.Windows.Forms.Panel pnlConfigure;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListView lstDevices;
        private System.Windows.Forms.ColumnHeader colUniqueID;
        private System.Windows.Forms.ColumnHeader colFriendlyName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbTriggerApp;
        private System.Windows.Forms.CheckBox chkTipSleeveLow;
        private System.Windows.Forms.CheckBox chkTipSleeveHigh;
        private System.Windows.Forms.CheckBox chkRingSleeveLow;
        private System.Windows.Forms.CheckBox chkRingSleeveHigh;
        private System.Windows.Forms.CheckBox chkTipRingLow;
        private System.Windows.Forms.CheckBox chkTipRingHigh;
        private System.Windows.Forms.Label lblID;
        private ZennoTro.Controls.BorderedTextBox txtFriendlyName;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnForget;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigure;
        private System.Windows.Forms.ToolStripMenuItem mnuStatus;
        private System.Windows.Forms.Timer deviceTimer;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuUpdates;
        private ZennoTro.Controls.BorderedTextBox txtCustomAppName;
        private System.Windows.Forms.ComboBox cmbCustomTrigger;
        private System.Windows.Forms.ToolStripMenuItem mnuDebug;
        private System.Windows.Forms.Panel pnlDebug;
        private ZennoTro.Controls.BorderedTextBox txtLog;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout;
        private System.ComponentModel.BackgroundWorker bgWorker;
        private ZennoTro.Controls.BorderedTextBox txtHttpFalse;
        private ZennoTro.Controls.BorderedTextBox txtHttpTrue;
    }
}
