namespace TCSConfigurator.UI
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findABSRefVoltageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageConfig = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonWriteConfig = new System.Windows.Forms.Button();
            this.buttonReadConfig = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnCopyToAllPresetsExceptSlip = new System.Windows.Forms.Button();
            this.btnCopyWheelsToAllPresets = new System.Windows.Forms.Button();
            this.pictureBoxCar = new System.Windows.Forms.PictureBox();
            this.cbCurrentPreset = new System.Windows.Forms.ComboBox();
            this.btnCopyToAllWheels = new System.Windows.Forms.Button();
            this.tabPageLog = new System.Windows.Forms.TabPage();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.globalSettings1 = new TCSConfigurator.UI.GlobalSettings();
            this.generalSettings1 = new TCSConfigurator.UI.GeneralSettings();
            this.wheelConfigFL = new TCSConfigurator.UI.WheelConfig();
            this.wheelConfigRL = new TCSConfigurator.UI.WheelConfig();
            this.wheelConfigFR = new TCSConfigurator.UI.WheelConfig();
            this.wheelConfigRR = new TCSConfigurator.UI.WheelConfig();
            this.plot1 = new TCSConfigurator.UI.Plot();
            this.menuStrip1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageConfig.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCar)).BeginInit();
            this.tabPageLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(9, 3, 0, 3);
            this.menuStrip1.Size = new System.Drawing.Size(936, 25);
            this.menuStrip1.TabIndex = 12;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveSettingsToolStripMenuItem,
            this.loadSettingsToolStripMenuItem,
            this.firmwareUpdateToolStripMenuItem,
            this.findABSRefVoltageToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 19);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // saveSettingsToolStripMenuItem
            // 
            this.saveSettingsToolStripMenuItem.Name = "saveSettingsToolStripMenuItem";
            this.saveSettingsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.saveSettingsToolStripMenuItem.Text = "Save settings";
            this.saveSettingsToolStripMenuItem.Click += new System.EventHandler(this.saveSettingsToolStripMenuItem_Click);
            // 
            // loadSettingsToolStripMenuItem
            // 
            this.loadSettingsToolStripMenuItem.Name = "loadSettingsToolStripMenuItem";
            this.loadSettingsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.loadSettingsToolStripMenuItem.Text = "Load settings";
            this.loadSettingsToolStripMenuItem.Click += new System.EventHandler(this.loadSettingsToolStripMenuItem_Click);
            // 
            // firmwareUpdateToolStripMenuItem
            // 
            this.firmwareUpdateToolStripMenuItem.Name = "firmwareUpdateToolStripMenuItem";
            this.firmwareUpdateToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.firmwareUpdateToolStripMenuItem.Text = "Firmware update";
            this.firmwareUpdateToolStripMenuItem.Click += new System.EventHandler(this.firmwareUpdateToolStripMenuItem_Click);
            // 
            // findABSRefVoltageToolStripMenuItem
            // 
            this.findABSRefVoltageToolStripMenuItem.Name = "findABSRefVoltageToolStripMenuItem";
            this.findABSRefVoltageToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.findABSRefVoltageToolStripMenuItem.Text = "Find ABS ref voltage";
            this.findABSRefVoltageToolStripMenuItem.Click += new System.EventHandler(this.findABSRefVoltageToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 19);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageConfig);
            this.tabControl.Controls.Add(this.tabPageLog);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 25);
            this.tabControl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(936, 605);
            this.tabControl.TabIndex = 13;
            // 
            // tabPageConfig
            // 
            this.tabPageConfig.Controls.Add(this.groupBox2);
            this.tabPageConfig.Controls.Add(this.buttonWriteConfig);
            this.tabPageConfig.Controls.Add(this.buttonReadConfig);
            this.tabPageConfig.Controls.Add(this.groupBox1);
            this.tabPageConfig.Location = new System.Drawing.Point(4, 22);
            this.tabPageConfig.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPageConfig.Name = "tabPageConfig";
            this.tabPageConfig.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPageConfig.Size = new System.Drawing.Size(928, 579);
            this.tabPageConfig.TabIndex = 0;
            this.tabPageConfig.Text = "Config";
            this.tabPageConfig.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.globalSettings1);
            this.groupBox2.Location = new System.Drawing.Point(4, 60);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox2.Size = new System.Drawing.Size(192, 514);
            this.groupBox2.TabIndex = 28;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Global settings";
            // 
            // buttonWriteConfig
            // 
            this.buttonWriteConfig.Location = new System.Drawing.Point(104, 14);
            this.buttonWriteConfig.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonWriteConfig.Name = "buttonWriteConfig";
            this.buttonWriteConfig.Size = new System.Drawing.Size(92, 37);
            this.buttonWriteConfig.TabIndex = 14;
            this.buttonWriteConfig.Text = "Save to device";
            this.toolTip1.SetToolTip(this.buttonWriteConfig, "Saves settings to RaceTCS deviec. Will cause restart (short engine hiccup)");
            this.buttonWriteConfig.UseVisualStyleBackColor = true;
            this.buttonWriteConfig.Click += new System.EventHandler(this.buttonWriteConfig_Click);
            // 
            // buttonReadConfig
            // 
            this.buttonReadConfig.Location = new System.Drawing.Point(4, 13);
            this.buttonReadConfig.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonReadConfig.Name = "buttonReadConfig";
            this.buttonReadConfig.Size = new System.Drawing.Size(92, 37);
            this.buttonReadConfig.TabIndex = 12;
            this.buttonReadConfig.Text = "Read from device";
            this.toolTip1.SetToolTip(this.buttonReadConfig, "Reads settings from RaceTCS device");
            this.buttonReadConfig.UseVisualStyleBackColor = true;
            this.buttonReadConfig.Click += new System.EventHandler(this.buttonReadConfig_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.generalSettings1);
            this.groupBox1.Controls.Add(this.pictureBoxCar);
            this.groupBox1.Controls.Add(this.cbCurrentPreset);
            this.groupBox1.Controls.Add(this.wheelConfigFL);
            this.groupBox1.Controls.Add(this.btnCopyToAllWheels);
            this.groupBox1.Controls.Add(this.wheelConfigRL);
            this.groupBox1.Controls.Add(this.wheelConfigFR);
            this.groupBox1.Controls.Add(this.wheelConfigRR);
            this.groupBox1.Location = new System.Drawing.Point(204, 5);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox1.Size = new System.Drawing.Size(715, 569);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Presets";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnCopyToAllPresetsExceptSlip);
            this.groupBox3.Controls.Add(this.btnCopyWheelsToAllPresets);
            this.groupBox3.Location = new System.Drawing.Point(89, 334);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox3.Size = new System.Drawing.Size(343, 64);
            this.groupBox3.TabIndex = 29;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Copy presets";
            // 
            // btnCopyToAllPresetsExceptSlip
            // 
            this.btnCopyToAllPresetsExceptSlip.Location = new System.Drawing.Point(8, 17);
            this.btnCopyToAllPresetsExceptSlip.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCopyToAllPresetsExceptSlip.Name = "btnCopyToAllPresetsExceptSlip";
            this.btnCopyToAllPresetsExceptSlip.Size = new System.Drawing.Size(130, 37);
            this.btnCopyToAllPresetsExceptSlip.TabIndex = 27;
            this.btnCopyToAllPresetsExceptSlip.Text = "Current to all except slip";
            this.toolTip1.SetToolTip(this.btnCopyToAllPresetsExceptSlip, "Copy settings from current preset (except slip settings) to all presets");
            this.btnCopyToAllPresetsExceptSlip.UseVisualStyleBackColor = true;
            this.btnCopyToAllPresetsExceptSlip.Click += new System.EventHandler(this.btnCopyToAllPresetsExceptSlip_Click);
            // 
            // btnCopyWheelsToAllPresets
            // 
            this.btnCopyWheelsToAllPresets.Location = new System.Drawing.Point(205, 17);
            this.btnCopyWheelsToAllPresets.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCopyWheelsToAllPresets.Name = "btnCopyWheelsToAllPresets";
            this.btnCopyWheelsToAllPresets.Size = new System.Drawing.Size(130, 37);
            this.btnCopyWheelsToAllPresets.TabIndex = 28;
            this.btnCopyWheelsToAllPresets.Text = "Current wheels to all";
            this.toolTip1.SetToolTip(this.btnCopyWheelsToAllPresets, "Copy wheel settings from current preset to all presets");
            this.btnCopyWheelsToAllPresets.UseVisualStyleBackColor = true;
            this.btnCopyWheelsToAllPresets.Click += new System.EventHandler(this.btnCopyWheelsToAllPresets_Click);
            // 
            // pictureBoxCar
            // 
            this.pictureBoxCar.Image = global::TCSConfigurator.Properties.Resources.car3;
            this.pictureBoxCar.Location = new System.Drawing.Point(195, 55);
            this.pictureBoxCar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pictureBoxCar.Name = "pictureBoxCar";
            this.pictureBoxCar.Size = new System.Drawing.Size(135, 263);
            this.pictureBoxCar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxCar.TabIndex = 13;
            this.pictureBoxCar.TabStop = false;
            // 
            // cbCurrentPreset
            // 
            this.cbCurrentPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCurrentPreset.FormattingEnabled = true;
            this.cbCurrentPreset.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.cbCurrentPreset.Location = new System.Drawing.Point(238, 0);
            this.cbCurrentPreset.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbCurrentPreset.Name = "cbCurrentPreset";
            this.cbCurrentPreset.Size = new System.Drawing.Size(60, 21);
            this.cbCurrentPreset.TabIndex = 0;
            this.toolTip1.SetToolTip(this.cbCurrentPreset, "Select which preset you are editing. There are 6 user configurable presets selectable via potentiometer");
            this.cbCurrentPreset.SelectedIndexChanged += new System.EventHandler(this.cbCurrentPreset_SelectedIndexChanged);
            // 
            // btnCopyToAllWheels
            // 
            this.btnCopyToAllWheels.Location = new System.Drawing.Point(10, 122);
            this.btnCopyToAllWheels.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCopyToAllWheels.Name = "btnCopyToAllWheels";
            this.btnCopyToAllWheels.Size = new System.Drawing.Size(174, 35);
            this.btnCopyToAllWheels.TabIndex = 23;
            this.btnCopyToAllWheels.Text = "Copy to all wheels";
            this.toolTip1.SetToolTip(this.btnCopyToAllWheels, "Copy settings from this wheel to all wheels in current preset");
            this.btnCopyToAllWheels.UseVisualStyleBackColor = true;
            this.btnCopyToAllWheels.Click += new System.EventHandler(this.btnCopyToAllWheels_Click);
            // 
            // tabPageLog
            // 
            this.tabPageLog.Controls.Add(this.plot1);
            this.tabPageLog.Location = new System.Drawing.Point(4, 22);
            this.tabPageLog.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPageLog.Name = "tabPageLog";
            this.tabPageLog.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPageLog.Size = new System.Drawing.Size(928, 564);
            this.tabPageLog.TabIndex = 1;
            this.tabPageLog.Text = "Logging";
            this.tabPageLog.UseVisualStyleBackColor = true;
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 0;
            this.toolTip1.AutoPopDelay = 20000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // globalSettings1
            // 
            this.globalSettings1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.globalSettings1.Location = new System.Drawing.Point(0, 29);
            this.globalSettings1.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.globalSettings1.Name = "globalSettings1";
            this.globalSettings1.Size = new System.Drawing.Size(192, 470);
            this.globalSettings1.TabIndex = 27;
            // 
            // generalSettings1
            // 
            this.generalSettings1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.generalSettings1.AutoScroll = true;
            this.generalSettings1.Location = new System.Drawing.Point(519, 9);
            this.generalSettings1.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.generalSettings1.Name = "generalSettings1";
            this.generalSettings1.Size = new System.Drawing.Size(196, 560);
            this.generalSettings1.TabIndex = 5;
            // 
            // wheelConfigFL
            // 
            this.wheelConfigFL.Location = new System.Drawing.Point(10, 17);
            this.wheelConfigFL.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.wheelConfigFL.Name = "wheelConfigFL";
            this.wheelConfigFL.Size = new System.Drawing.Size(175, 99);
            this.wheelConfigFL.TabIndex = 1;
            this.wheelConfigFL.WheelLocation = TCSConfigurator.Logic.WheelLocation.FL;
            // 
            // wheelConfigRL
            // 
            this.wheelConfigRL.Location = new System.Drawing.Point(10, 222);
            this.wheelConfigRL.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.wheelConfigRL.Name = "wheelConfigRL";
            this.wheelConfigRL.Size = new System.Drawing.Size(175, 99);
            this.wheelConfigRL.TabIndex = 3;
            this.wheelConfigRL.WheelLocation = TCSConfigurator.Logic.WheelLocation.RL;
            // 
            // wheelConfigFR
            // 
            this.wheelConfigFR.Location = new System.Drawing.Point(340, 15);
            this.wheelConfigFR.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.wheelConfigFR.Name = "wheelConfigFR";
            this.wheelConfigFR.Size = new System.Drawing.Size(175, 99);
            this.wheelConfigFR.TabIndex = 2;
            this.wheelConfigFR.WheelLocation = TCSConfigurator.Logic.WheelLocation.FR;
            // 
            // wheelConfigRR
            // 
            this.wheelConfigRR.Location = new System.Drawing.Point(340, 222);
            this.wheelConfigRR.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.wheelConfigRR.Name = "wheelConfigRR";
            this.wheelConfigRR.Size = new System.Drawing.Size(175, 99);
            this.wheelConfigRR.TabIndex = 4;
            this.wheelConfigRR.WheelLocation = TCSConfigurator.Logic.WheelLocation.RR;
            // 
            // plot1
            // 
            this.plot1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plot1.EnableLogging = false;
            this.plot1.Location = new System.Drawing.Point(4, 5);
            this.plot1.Log = null;
            this.plot1.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.plot1.Name = "plot1";
            this.plot1.Size = new System.Drawing.Size(920, 554);
            this.plot1.TabIndex = 0;
            this.plot1.EnableLogChanged += new System.EventHandler(this.plot1_EnableLogChanged);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(936, 630);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "MainForm";
            this.Text = "RaceTCS Configurator V3";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPageConfig.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCar)).EndInit();
            this.tabPageLog.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageConfig;
        private GeneralSettings generalSettings1;
        private WheelConfig wheelConfigRR;
        private WheelConfig wheelConfigFR;
        private WheelConfig wheelConfigRL;
        private WheelConfig wheelConfigFL;
        private System.Windows.Forms.Button buttonWriteConfig;
        private System.Windows.Forms.PictureBox pictureBoxCar;
        private System.Windows.Forms.Button buttonReadConfig;
        private System.Windows.Forms.TabPage tabPageLog;
        private Plot plot1;
        private System.Windows.Forms.Button btnCopyToAllWheels;
        private System.Windows.Forms.ToolStripMenuItem firmwareUpdateToolStripMenuItem;
        private System.Windows.Forms.ComboBox cbCurrentPreset;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private GlobalSettings globalSettings1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnCopyToAllPresetsExceptSlip;
        private System.Windows.Forms.Button btnCopyWheelsToAllPresets;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem findABSRefVoltageToolStripMenuItem;
    }
}
