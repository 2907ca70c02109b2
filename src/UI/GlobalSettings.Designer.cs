namespace TCSConfigurator.UI
{
    partial class GlobalSettings
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlobalSettings));
            this.nudEventsPerRev = new System.Windows.Forms.NumericUpDown();
            this.labelEventsPerRev = new System.Windows.Forms.Label();
            this.cbInvertTcsOutput = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbClutchConfig = new System.Windows.Forms.ComboBox();
            this.cbIsFrontWheelDrive = new System.Windows.Forms.CheckBox();
            this.cbAntiTheftEnabled = new System.Windows.Forms.CheckBox();
            this.nudRefVoltage = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cbStaged = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbFSLCAlwaysOn = new System.Windows.Forms.CheckBox();
            this.cbDiagnostics = new System.Windows.Forms.CheckBox();
            this.tbPowerCutCurve = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbLedOutput = new System.Windows.Forms.ComboBox();
            this.cbLowWheelToothCount = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbInj8FuelCutOut = new System.Windows.Forms.CheckBox();
            this.cbIgnitionInjectors = new System.Windows.Forms.ComboBox();
            this.nudIgnRetard = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.labelWheelSpeedFilter = new System.Windows.Forms.Label();
            this.nudWheelSpeedFilter = new System.Windows.Forms.NumericUpDown();
            this.cbAutoLedOff = new System.Windows.Forms.CheckBox();
            this.nudFuelEnrichment = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonWheelInputMapping = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudEventsPerRev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRefVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIgnRetard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWheelSpeedFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFuelEnrichment)).BeginInit();
            this.SuspendLayout();
            // 
            // nudEventsPerRev
            // 
            this.nudEventsPerRev.Location = new System.Drawing.Point(117, 1);
            this.nudEventsPerRev.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.nudEventsPerRev.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudEventsPerRev.Name = "nudEventsPerRev";
            this.nudEventsPerRev.Size = new System.Drawing.Size(71, 20);
            this.nudEventsPerRev.TabIndex = 0;
            this.toolTip1.SetToolTip(this.nudEventsPerRev, "For full sequential injection set 1, otherwise set so that calculated RPM matches" +
        " real value");
            this.nudEventsPerRev.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelEventsPerRev
            // 
            this.labelEventsPerRev.AutoSize = true;
            this.labelEventsPerRev.Location = new System.Drawing.Point(3, 3);
            this.labelEventsPerRev.Name = "labelEventsPerRev";
            this.labelEventsPerRev.Size = new System.Drawing.Size(65, 13);
            this.labelEventsPerRev.TabIndex = 8;
            this.labelEventsPerRev.Text = "RPM divider";
            this.toolTip1.SetToolTip(this.labelEventsPerRev, "For full sequential injection set 1, otherwise set so that calculated RPM matches" +
        " real value");
            // 
            // cbInvertTcsOutput
            // 
            this.cbInvertTcsOutput.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbInvertTcsOutput.Location = new System.Drawing.Point(3, 23);
            this.cbInvertTcsOutput.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cbInvertTcsOutput.Name = "cbInvertTcsOutput";
            this.cbInvertTcsOutput.Size = new System.Drawing.Size(185, 20);
            this.cbInvertTcsOutput.TabIndex = 1;
            this.cbInvertTcsOutput.Text = "Invert LED output";
            this.toolTip1.SetToolTip(this.cbInvertTcsOutput, "Invert LED output");
            this.cbInvertTcsOutput.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(4, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 13);
            this.label7.TabIndex = 33;
            this.label7.Text = "Clutch config";
            this.toolTip1.SetToolTip(this.label7, "0- clutch pedal down ground signal\r\n1- inverted - clutch pedal up ground signal" +
        "\r\n2- positive - clutch pedal down +12V\r\n3- positive inverted - clutch pedal up" +
        " +12V");
            // 
            // cmbClutchConfig
            // 
            this.cmbClutchConfig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClutchConfig.FormattingEnabled = true;
            this.cmbClutchConfig.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
            this.cmbClutchConfig.Location = new System.Drawing.Point(117, 65);
            this.cmbClutchConfig.Name = "cmbClutchConfig";
            this.cmbClutchConfig.Size = new System.Drawing.Size(71, 21);
            this.cmbClutchConfig.TabIndex = 2;
            this.toolTip1.SetToolTip(this.cmbClutchConfig, "0- clutch pedal down ground signal\r\n1- inverted - clutch pedal up ground signal" +
        "\r\n2- positive - clutch pedal down +12V\r\n3- positive inverted - clutch pedal up" +
        " +12V");
            // 
            // cbIsFrontWheelDrive
            // 
            this.cbIsFrontWheelDrive.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbIsFrontWheelDrive.Location = new System.Drawing.Point(3, 114);
            this.cbIsFrontWheelDrive.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cbIsFrontWheelDrive.Name = "cbIsFrontWheelDrive";
            this.cbIsFrontWheelDrive.Size = new System.Drawing.Size(185, 20);
            this.cbIsFrontWheelDrive.TabIndex = 5;
            this.cbIsFrontWheelDrive.Text = "Is FWD";
            this.toolTip1.SetToolTip(this.cbIsFrontWheelDrive, "Select for Front Wheel Drive cars, leave empty for Rear Wheel Drive cars");
            this.cbIsFrontWheelDrive.UseVisualStyleBackColor = true;
            // 
            // cbAntiTheftEnabled
            // 
            this.cbAntiTheftEnabled.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbAntiTheftEnabled.Location = new System.Drawing.Point(3, 91);
            this.cbAntiTheftEnabled.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cbAntiTheftEnabled.Name = "cbAntiTheftEnabled";
            this.cbAntiTheftEnabled.Size = new System.Drawing.Size(185, 17);
            this.cbAntiTheftEnabled.TabIndex = 4;
            this.cbAntiTheftEnabled.Text = "AntiTheftEnabled";
            this.toolTip1.SetToolTip(this.cbAntiTheftEnabled, "If enabled, then clutch has to be pressed 3 times in 3seconds after ignition is s" +
        "tarted. Otherwise injectors won\'t be working");
            this.cbAntiTheftEnabled.UseVisualStyleBackColor = true;
            // 
            // nudRefVoltage
            // 
            this.nudRefVoltage.DecimalPlaces = 2;
            this.nudRefVoltage.Increment = new decimal(new int[] {
            2,
            0,
            0,
            131072});
            this.nudRefVoltage.Location = new System.Drawing.Point(117, 160);
            this.nudRefVoltage.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            65536});
            this.nudRefVoltage.Name = "nudRefVoltage";
            this.nudRefVoltage.Size = new System.Drawing.Size(71, 20);
            this.nudRefVoltage.TabIndex = 6;
            this.toolTip1.SetToolTip(this.nudRefVoltage, "Reference voltage for ABS sensors. Most VR sensors use 0V as reference, some use " +
        "2.5V , Hall effect sensors will use ~1V, depending on application.");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 162);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 13);
            this.label3.TabIndex = 38;
            this.label3.Text = "ABS ref vol. (V)";
            this.toolTip1.SetToolTip(this.label3, "Reference voltage for ABS sensors. Most VR sensors use 0V as reference, some use" +
        " 2.5V , Hall effect sensors will use ~1V, depending on application.");
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 0;
            this.toolTip1.AutoPopDelay = 20000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // cbStaged
            // 
            this.cbStaged.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStaged.FormattingEnabled = true;
            this.cbStaged.Items.AddRange(new object[] {
            "None",
            "4 pairs",
            "2 groups"});
            this.cbStaged.Location = new System.Drawing.Point(117, 231);
            this.cbStaged.Name = "cbStaged";
            this.cbStaged.Size = new System.Drawing.Size(71, 21);
            this.cbStaged.TabIndex = 39;
            this.toolTip1.SetToolTip(this.cbStaged, resources.GetString("cbStaged.ToolTip"));
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 234);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 40;
            this.label1.Text = "Staged inj.";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // cbFSLCAlwaysOn
            // 
            this.cbFSLCAlwaysOn.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbFSLCAlwaysOn.Location = new System.Drawing.Point(3, 137);
            this.cbFSLCAlwaysOn.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cbFSLCAlwaysOn.Name = "cbFSLCAlwaysOn";
            this.cbFSLCAlwaysOn.Size = new System.Drawing.Size(185, 22);
            this.cbFSLCAlwaysOn.TabIndex = 41;
            this.cbFSLCAlwaysOn.Text = "LC/FS always on";
            this.toolTip1.SetToolTip(this.cbFSLCAlwaysOn, "FlatShift and LaunchControl will be always on, even with TCS pot in off position");
            this.cbFSLCAlwaysOn.UseVisualStyleBackColor = true;
            // 
            // cbDiagnostics
            // 
            this.cbDiagnostics.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbDiagnostics.Location = new System.Drawing.Point(4, 279);
            this.cbDiagnostics.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cbDiagnostics.Name = "cbDiagnostics";
            this.cbDiagnostics.Size = new System.Drawing.Size(184, 22);
            this.cbDiagnostics.TabIndex = 42;
            this.cbDiagnostics.Text = "ABS signal diagnostics";
            this.toolTip1.SetToolTip(this.cbDiagnostics, "If diagnostics is on, it will indicate missing ABS signal in RaceTCS via LED. If" +
        " any reference wheel exceeds activation speed , and any other wheel speed is 0," +
        " the LED will be on.");
            this.cbDiagnostics.UseVisualStyleBackColor = true;
            // 
            // tbPowerCutCurve
            // 
            this.tbPowerCutCurve.Location = new System.Drawing.Point(8, 437);
            this.tbPowerCutCurve.Name = "tbPowerCutCurve";
            this.tbPowerCutCurve.Size = new System.Drawing.Size(182, 20);
            this.tbPowerCutCurve.TabIndex = 44;
            this.toolTip1.SetToolTip(this.tbPowerCutCurve, "The curve defines 8 values, which are used by PID output to select torque reducti" +
        "on");
            this.tbPowerCutCurve.Leave += new System.EventHandler(this.tbPowerCutCurve_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 422);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(118, 13);
            this.label2.TabIndex = 45;
            this.label2.Text = "Torque reduction curve";
            this.toolTip1.SetToolTip(this.label2, "The curve defines 8 values, which are used by PID output to select torque reducti" +
        "on");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 303);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 13);
            this.label4.TabIndex = 46;
            this.label4.Text = "LED function";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // cbLedOutput
            // 
            this.cbLedOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLedOutput.FormattingEnabled = true;
            this.cbLedOutput.Items.AddRange(new object[] {
            "LED normal",
            "PWM out",
            "Digital display",
            "LED instant"});
            this.cbLedOutput.Location = new System.Drawing.Point(117, 300);
            this.cbLedOutput.Name = "cbLedOutput";
            this.cbLedOutput.Size = new System.Drawing.Size(71, 21);
            this.cbLedOutput.TabIndex = 47;
            this.toolTip1.SetToolTip(this.cbLedOutput, resources.GetString("cbLedOutput.ToolTip"));
            // 
            // cbLowWheelToothCount
            // 
            this.cbLowWheelToothCount.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbLowWheelToothCount.Location = new System.Drawing.Point(4, 327);
            this.cbLowWheelToothCount.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cbLowWheelToothCount.Name = "cbLowWheelToothCount";
            this.cbLowWheelToothCount.Size = new System.Drawing.Size(185, 22);
            this.cbLowWheelToothCount.TabIndex = 48;
            this.cbLowWheelToothCount.Text = "Low wheel tooth count";
            this.toolTip1.SetToolTip(this.cbLowWheelToothCount, "use this option, if you have wheel tooth count < 10. Changes timer precision to c" +
        "over low speed range");
            this.cbLowWheelToothCount.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 257);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 13);
            this.label5.TabIndex = 50;
            this.label5.Text = "Injectors/Coils";
            this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // cbInj8FuelCutOut
            // 
            this.cbInj8FuelCutOut.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbInj8FuelCutOut.Location = new System.Drawing.Point(4, 349);
            this.cbInj8FuelCutOut.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cbInj8FuelCutOut.Name = "cbInj8FuelCutOut";
            this.cbInj8FuelCutOut.Size = new System.Drawing.Size(185, 22);
            this.cbInj8FuelCutOut.TabIndex = 49;
            this.cbInj8FuelCutOut.Text = "Use Inj8 as Fuel Cut Indicator";
            this.toolTip1.SetToolTip(this.cbInj8FuelCutOut, resources.GetString("cbInj8FuelCutOut.ToolTip"));
            this.cbInj8FuelCutOut.UseVisualStyleBackColor = true;
            // 
            // cbIgnitionInjectors
            // 
            this.cbIgnitionInjectors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIgnitionInjectors.FormattingEnabled = true;
            this.cbIgnitionInjectors.Items.AddRange(new object[] {
            "Injectors",
            "Active Coils",
            "Coils inverted",
            "Passive Coils"});
            this.cbIgnitionInjectors.Location = new System.Drawing.Point(117, 255);
            this.cbIgnitionInjectors.Name = "cbIgnitionInjectors";
            this.cbIgnitionInjectors.Size = new System.Drawing.Size(71, 21);
            this.cbIgnitionInjectors.TabIndex = 49;
            this.toolTip1.SetToolTip(this.cbIgnitionInjectors, resources.GetString("cbIgnitionInjectors.ToolTip"));
            this.cbIgnitionInjectors.SelectedIndexChanged += new System.EventHandler(this.cbIgnitionInjectors_SelectedIndexChanged);
            // 
            // nudIgnRetard
            // 
            this.nudIgnRetard.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudIgnRetard.Location = new System.Drawing.Point(119, 374);
            this.nudIgnRetard.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudIgnRetard.Name = "nudIgnRetard";
            this.nudIgnRetard.Size = new System.Drawing.Size(70, 20);
            this.nudIgnRetard.TabIndex = 51;
            this.toolTip1.SetToolTip(this.nudIgnRetard, resources.GetString("nudIgnRetard.ToolTip"));
            this.nudIgnRetard.ValueChanged += new System.EventHandler(this.nudIgnRetard_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 376);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(101, 13);
            this.label6.TabIndex = 52;
            this.label6.Text = "Max ign retard [deg]";
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // labelWheelSpeedFilter
            // 
            this.labelWheelSpeedFilter.AutoSize = true;
            this.labelWheelSpeedFilter.Location = new System.Drawing.Point(4, 210);
            this.labelWheelSpeedFilter.Name = "labelWheelSpeedFilter";
            this.labelWheelSpeedFilter.Size = new System.Drawing.Size(92, 13);
            this.labelWheelSpeedFilter.TabIndex = 54;
            this.labelWheelSpeedFilter.Text = "Wheel speed filter";
            this.toolTip1.SetToolTip(this.labelWheelSpeedFilter, "The bigger the value, the stronger wheel speed filter. Can help with noisy signal" +
        " from wheel speed sensors.");
            // 
            // nudWheelSpeedFilter
            // 
            this.nudWheelSpeedFilter.Location = new System.Drawing.Point(117, 207);
            this.nudWheelSpeedFilter.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.nudWheelSpeedFilter.Name = "nudWheelSpeedFilter";
            this.nudWheelSpeedFilter.Size = new System.Drawing.Size(71, 20);
            this.nudWheelSpeedFilter.TabIndex = 55;
            this.toolTip1.SetToolTip(this.nudWheelSpeedFilter, "The bigger the value, the stronger wheel speed filter. Can help with noisy signal" +
        " from wheel speed sensors.");
            // 
            // cbAutoLedOff
            // 
            this.cbAutoLedOff.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbAutoLedOff.Location = new System.Drawing.Point(3, 45);
            this.cbAutoLedOff.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cbAutoLedOff.Name = "cbAutoLedOff";
            this.cbAutoLedOff.Size = new System.Drawing.Size(185, 20);
            this.cbAutoLedOff.TabIndex = 56;
            this.cbAutoLedOff.Text = "Auto led off";
            this.toolTip1.SetToolTip(this.cbAutoLedOff, "Turns LED off after 15s , when TCS is deactivated (off)");
            this.cbAutoLedOff.UseVisualStyleBackColor = true;
            // 
            // nudFuelEnrichment
            // 
            this.nudFuelEnrichment.Location = new System.Drawing.Point(119, 400);
            this.nudFuelEnrichment.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudFuelEnrichment.Name = "nudFuelEnrichment";
            this.nudFuelEnrichment.Size = new System.Drawing.Size(70, 20);
            this.nudFuelEnrichment.TabIndex = 57;
            this.toolTip1.SetToolTip(this.nudFuelEnrichment, "When fuel cut is active, it will increase injector pulse width by specified % amo" +
        "unt. This will help reduce torque as enrichment happens on all cylinders.");
            this.nudFuelEnrichment.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 402);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(99, 13);
            this.label8.TabIndex = 58;
            this.label8.Text = "Fuel enrichment [%]";
            this.toolTip1.SetToolTip(this.label8, "When fuel cut is active, it will increase injector pulse width by specified % amo" +
        "unt. This will help reduce torque as enrichment happens on all cylinders.");
            this.label8.Visible = false;
            // 
            // buttonWheelInputMapping
            // 
            this.buttonWheelInputMapping.Location = new System.Drawing.Point(6, 182);
            this.buttonWheelInputMapping.Margin = new System.Windows.Forms.Padding(2);
            this.buttonWheelInputMapping.Name = "buttonWheelInputMapping";
            this.buttonWheelInputMapping.Size = new System.Drawing.Size(183, 21);
            this.buttonWheelInputMapping.TabIndex = 53;
            this.buttonWheelInputMapping.Text = "Wheel input mapping";
            this.buttonWheelInputMapping.UseVisualStyleBackColor = true;
            this.buttonWheelInputMapping.Click += new System.EventHandler(this.buttonWheelInputMapping_Click);
            // 
            // GlobalSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nudFuelEnrichment);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cbAutoLedOff);
            this.Controls.Add(this.nudWheelSpeedFilter);
            this.Controls.Add(this.labelWheelSpeedFilter);
            this.Controls.Add(this.buttonWheelInputMapping);
            this.Controls.Add(this.nudIgnRetard);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbIgnitionInjectors);
            this.Controls.Add(this.cbInj8FuelCutOut);
            this.Controls.Add(this.cbLowWheelToothCount);
            this.Controls.Add(this.cbLedOutput);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbPowerCutCurve);
            this.Controls.Add(this.cbDiagnostics);
            this.Controls.Add(this.cbFSLCAlwaysOn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbStaged);
            this.Controls.Add(this.nudRefVoltage);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbIsFrontWheelDrive);
            this.Controls.Add(this.cbAntiTheftEnabled);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmbClutchConfig);
            this.Controls.Add(this.cbInvertTcsOutput);
            this.Controls.Add(this.nudEventsPerRev);
            this.Controls.Add(this.labelEventsPerRev);
            this.Name = "GlobalSettings";
            this.Size = new System.Drawing.Size(194, 478);
            this.Load += new System.EventHandler(this.GlobalSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudEventsPerRev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRefVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIgnRetard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWheelSpeedFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFuelEnrichment)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NumericUpDown nudEventsPerRev;
        private System.Windows.Forms.Label labelEventsPerRev;
        private System.Windows.Forms.CheckBox cbInvertTcsOutput;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbClutchConfig;
        private System.Windows.Forms.CheckBox cbIsFrontWheelDrive;
        private System.Windows.Forms.CheckBox cbAntiTheftEnabled;
        private System.Windows.Forms.NumericUpDown nudRefVoltage;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox cbStaged;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbFSLCAlwaysOn;
        private System.Windows.Forms.CheckBox cbDiagnostics;
        private System.Windows.Forms.TextBox tbPowerCutCurve;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbLedOutput;
        private System.Windows.Forms.CheckBox cbLowWheelToothCount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbIgnitionInjectors;
        private System.Windows.Forms.CheckBox cbInj8FuelCutOut;
        private System.Windows.Forms.NumericUpDown nudIgnRetard;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonWheelInputMapping;
        private System.Windows.Forms.Label labelWheelSpeedFilter;
        private System.Windows.Forms.NumericUpDown nudWheelSpeedFilter;
        private System.Windows.Forms.CheckBox cbAutoLedOff;
        private System.Windows.Forms.NumericUpDown nudFuelEnrichment;
        private System.Windows.Forms.Label label8;
    }
}
