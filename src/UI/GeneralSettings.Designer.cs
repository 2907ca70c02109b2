namespace TCSConfigurator.UI
{
    partial class GeneralSettings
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
            labelBasicRPMThreshold = new System.Windows.Forms.Label();
            nudBasicRPMThreshold = new System.Windows.Forms.NumericUpDown();
            labelLaunchControlRPM = new System.Windows.Forms.Label();
            nudLaunchControlRPM = new System.Windows.Forms.NumericUpDown();
            labelFlatShiftRPM = new System.Windows.Forms.Label();
            nudFlatShiftRPM = new System.Windows.Forms.NumericUpDown();
            labelAfterStartRPM = new System.Windows.Forms.Label();
            nudAfterStartRPM = new System.Windows.Forms.NumericUpDown();
            labelMinSlipThreshold = new System.Windows.Forms.Label();
            nudMinSlipThreshold = new System.Windows.Forms.NumericUpDown();
            labelMinimumActivationSpeed = new System.Windows.Forms.Label();
            nudMinimumActivationSpeed = new System.Windows.Forms.NumericUpDown();
            labelClutchReleaseDelayTcs = new System.Windows.Forms.Label();
            nudClutchReleaseDelayTcs = new System.Windows.Forms.NumericUpDown();
            labelMaxTCSFuelCut = new System.Windows.Forms.Label();
            nudMaxTCSFuelCut = new System.Windows.Forms.NumericUpDown();
            labelMaxRPMFuelCut = new System.Windows.Forms.Label();
            nudMaxRPMFuelCut = new System.Windows.Forms.NumericUpDown();
            labelMinimumInjectionTimeForRPM = new System.Windows.Forms.Label();
            nudMinimumInjectionTimeForRPM = new System.Windows.Forms.NumericUpDown();
            labelMinimumSpeedDifference = new System.Windows.Forms.Label();
            nudMinimumSpeedDifference = new System.Windows.Forms.NumericUpDown();
            labelDeactivationSpeed = new System.Windows.Forms.Label();
            nudDeactivationSpeed = new System.Windows.Forms.NumericUpDown();
            labelWeldedDiffSpeedMargin = new System.Windows.Forms.Label();
            nudWeldedDiffSpeedMargin = new System.Windows.Forms.NumericUpDown();
            labelPidPeriod = new System.Windows.Forms.Label();
            nudPidPeriod = new System.Windows.Forms.NumericUpDown();
            labelPidPsetting = new System.Windows.Forms.Label();
            nudPidPsetting = new System.Windows.Forms.NumericUpDown();
            labelPidIsetting = new System.Windows.Forms.Label();
            nudPidIsetting = new System.Windows.Forms.NumericUpDown();
            labelPidDsetting = new System.Windows.Forms.Label();
            nudPidDsetting = new System.Windows.Forms.NumericUpDown();
            labelPidILimit = new System.Windows.Forms.Label();
            nudPidILimit = new System.Windows.Forms.NumericUpDown();
            cbEnableFS = new System.Windows.Forms.CheckBox();
            cbEnableLC = new System.Windows.Forms.CheckBox();
            cbUseSlowerDrivenWheel = new System.Windows.Forms.CheckBox();
            cbUseSlowerReferenceWheel = new System.Windows.Forms.CheckBox();
            cbStartRPMAfterCarMoving = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)nudBasicRPMThreshold).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudLaunchControlRPM).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudFlatShiftRPM).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudAfterStartRPM).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudMinSlipThreshold).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudMinimumActivationSpeed).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudClutchReleaseDelayTcs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudMaxTCSFuelCut).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudMaxRPMFuelCut).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudMinimumInjectionTimeForRPM).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudMinimumSpeedDifference).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudDeactivationSpeed).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudWeldedDiffSpeedMargin).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudPidPeriod).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudPidPsetting).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudPidIsetting).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudPidDsetting).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudPidILimit).BeginInit();
            SuspendLayout();
            // 
            // labelBasicRPMThreshold
            // 
            labelBasicRPMThreshold.AutoSize = true;
            labelBasicRPMThreshold.Location = new System.Drawing.Point(3, 5);
            labelBasicRPMThreshold.Name = "labelBasicRPMThreshold";
            labelBasicRPMThreshold.TabIndex = 0;
            labelBasicRPMThreshold.Text = "Basic RPM threshold";
            // 
            // nudBasicRPMThreshold
            // 
            nudBasicRPMThreshold.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            nudBasicRPMThreshold.Location = new System.Drawing.Point(117, 3);
            nudBasicRPMThreshold.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            nudBasicRPMThreshold.Name = "nudBasicRPMThreshold";
            nudBasicRPMThreshold.Size = new System.Drawing.Size(71, 20);
            nudBasicRPMThreshold.TabIndex = 1;
            nudBasicRPMThreshold.ValueChanged += preset_ValueChanged;
            // 
            // labelLaunchControlRPM
            // 
            labelLaunchControlRPM.AutoSize = true;
            labelLaunchControlRPM.Location = new System.Drawing.Point(3, 28);
            labelLaunchControlRPM.Name = "labelLaunchControlRPM";
            labelLaunchControlRPM.TabIndex = 2;
            labelLaunchControlRPM.Text = "Launch control RPM";
            // 
            // nudLaunchControlRPM
            // 
            nudLaunchControlRPM.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            nudLaunchControlRPM.Location = new System.Drawing.Point(117, 26);
            nudLaunchControlRPM.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            nudLaunchControlRPM.Name = "nudLaunchControlRPM";
            nudLaunchControlRPM.Size = new System.Drawing.Size(71, 20);
            nudLaunchControlRPM.TabIndex = 3;
            nudLaunchControlRPM.ValueChanged += preset_ValueChanged;
            // 
            // labelFlatShiftRPM
            // 
            labelFlatShiftRPM.AutoSize = true;
            labelFlatShiftRPM.Location = new System.Drawing.Point(3, 51);
            labelFlatShiftRPM.Name = "labelFlatShiftRPM";
            labelFlatShiftRPM.TabIndex = 4;
            labelFlatShiftRPM.Text = "Flat shift RPM";
            // 
            // nudFlatShiftRPM
            // 
            nudFlatShiftRPM.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            nudFlatShiftRPM.Location = new System.Drawing.Point(117, 49);
            nudFlatShiftRPM.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            nudFlatShiftRPM.Name = "nudFlatShiftRPM";
            nudFlatShiftRPM.Size = new System.Drawing.Size(71, 20);
            nudFlatShiftRPM.TabIndex = 5;
            nudFlatShiftRPM.ValueChanged += preset_ValueChanged;
            // 
            // labelAfterStartRPM
            // 
            labelAfterStartRPM.AutoSize = true;
            labelAfterStartRPM.Location = new System.Drawing.Point(3, 74);
            labelAfterStartRPM.Name = "labelAfterStartRPM";
            labelAfterStartRPM.TabIndex = 6;
            labelAfterStartRPM.Text = "After start RPM";
            // 
            // nudAfterStartRPM
            // 
            nudAfterStartRPM.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            nudAfterStartRPM.Location = new System.Drawing.Point(117, 72);
            nudAfterStartRPM.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            nudAfterStartRPM.Name = "nudAfterStartRPM";
            nudAfterStartRPM.Size = new System.Drawing.Size(71, 20);
            nudAfterStartRPM.TabIndex = 7;
            nudAfterStartRPM.ValueChanged += preset_ValueChanged;
            // 
            // labelMinSlipThreshold
            // 
            labelMinSlipThreshold.AutoSize = true;
            labelMinSlipThreshold.Location = new System.Drawing.Point(3, 97);
            labelMinSlipThreshold.Name = "labelMinSlipThreshold";
            labelMinSlipThreshold.TabIndex = 8;
            labelMinSlipThreshold.Text = "Min slip threshold";
            // 
            // nudMinSlipThreshold
            // 
            nudMinSlipThreshold.Location = new System.Drawing.Point(117, 95);
            nudMinSlipThreshold.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            nudMinSlipThreshold.Name = "nudMinSlipThreshold";
            nudMinSlipThreshold.Size = new System.Drawing.Size(71, 20);
            nudMinSlipThreshold.TabIndex = 9;
            nudMinSlipThreshold.ValueChanged += preset_ValueChanged;
            // 
            // labelMinimumActivationSpeed
            // 
            labelMinimumActivationSpeed.AutoSize = true;
            labelMinimumActivationSpeed.Location = new System.Drawing.Point(3, 120);
            labelMinimumActivationSpeed.Name = "labelMinimumActivationSpeed";
            labelMinimumActivationSpeed.TabIndex = 10;
            labelMinimumActivationSpeed.Text = "Min activation speed";
            // 
            // nudMinimumActivationSpeed
            // 
            nudMinimumActivationSpeed.Location = new System.Drawing.Point(117, 118);
            nudMinimumActivationSpeed.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudMinimumActivationSpeed.Name = "nudMinimumActivationSpeed";
            nudMinimumActivationSpeed.Size = new System.Drawing.Size(71, 20);
            nudMinimumActivationSpeed.TabIndex = 11;
            nudMinimumActivationSpeed.ValueChanged += preset_ValueChanged;
            // 
            // labelClutchReleaseDelayTcs
            // 
            labelClutchReleaseDelayTcs.AutoSize = true;
            labelClutchReleaseDelayTcs.Location = new System.Drawing.Point(3, 143);
            labelClutchReleaseDelayTcs.Name = "labelClutchReleaseDelayTcs";
            labelClutchReleaseDelayTcs.TabIndex = 12;
            labelClutchReleaseDelayTcs.Text = "Clutch release delay";
            // 
            // nudClutchReleaseDelayTcs
            // 
            nudClutchReleaseDelayTcs.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            nudClutchReleaseDelayTcs.Location = new System.Drawing.Point(117, 141);
            nudClutchReleaseDelayTcs.Maximum = new decimal(new int[] { 2550, 0, 0, 0 });
            nudClutchReleaseDelayTcs.Name = "nudClutchReleaseDelayTcs";
            nudClutchReleaseDelayTcs.Size = new System.Drawing.Size(71, 20);
            nudClutchReleaseDelayTcs.TabIndex = 13;
            nudClutchReleaseDelayTcs.ValueChanged += preset_ValueChanged;
            // 
            // labelMaxTCSFuelCut
            // 
            labelMaxTCSFuelCut.AutoSize = true;
            labelMaxTCSFuelCut.Location = new System.Drawing.Point(3, 166);
            labelMaxTCSFuelCut.Name = "labelMaxTCSFuelCut";
            labelMaxTCSFuelCut.TabIndex = 14;
            labelMaxTCSFuelCut.Text = "Max TCS fuel cut [%]";
            // 
            // nudMaxTCSFuelCut
            // 
            nudMaxTCSFuelCut.Location = new System.Drawing.Point(117, 164);
            nudMaxTCSFuelCut.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            nudMaxTCSFuelCut.Name = "nudMaxTCSFuelCut";
            nudMaxTCSFuelCut.Size = new System.Drawing.Size(71, 20);
            nudMaxTCSFuelCut.TabIndex = 15;
            nudMaxTCSFuelCut.ValueChanged += preset_ValueChanged;
            // 
            // labelMaxRPMFuelCut
            // 
            labelMaxRPMFuelCut.AutoSize = true;
            labelMaxRPMFuelCut.Location = new System.Drawing.Point(3, 189);
            labelMaxRPMFuelCut.Name = "labelMaxRPMFuelCut";
            labelMaxRPMFuelCut.TabIndex = 16;
            labelMaxRPMFuelCut.Text = "Max RPM fuel cut [%]";
            // 
            // nudMaxRPMFuelCut
            // 
            nudMaxRPMFuelCut.Location = new System.Drawing.Point(117, 187);
            nudMaxRPMFuelCut.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            nudMaxRPMFuelCut.Name = "nudMaxRPMFuelCut";
            nudMaxRPMFuelCut.Size = new System.Drawing.Size(71, 20);
            nudMaxRPMFuelCut.TabIndex = 17;
            nudMaxRPMFuelCut.ValueChanged += preset_ValueChanged;
            // 
            // labelMinimumInjectionTimeForRPM
            // 
            labelMinimumInjectionTimeForRPM.AutoSize = true;
            labelMinimumInjectionTimeForRPM.Location = new System.Drawing.Point(3, 212);
            labelMinimumInjectionTimeForRPM.Name = "labelMinimumInjectionTimeForRPM";
            labelMinimumInjectionTimeForRPM.TabIndex = 18;
            labelMinimumInjectionTimeForRPM.Text = "Min injection time";
            // 
            // nudMinimumInjectionTimeForRPM
            // 
            nudMinimumInjectionTimeForRPM.Location = new System.Drawing.Point(117, 210);
            nudMinimumInjectionTimeForRPM.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudMinimumInjectionTimeForRPM.Name = "nudMinimumInjectionTimeForRPM";
            nudMinimumInjectionTimeForRPM.Size = new System.Drawing.Size(71, 20);
            nudMinimumInjectionTimeForRPM.TabIndex = 19;
            nudMinimumInjectionTimeForRPM.ValueChanged += preset_ValueChanged;
            // 
            // labelMinimumSpeedDifference
            // 
            labelMinimumSpeedDifference.AutoSize = true;
            labelMinimumSpeedDifference.Location = new System.Drawing.Point(3, 235);
            labelMinimumSpeedDifference.Name = "labelMinimumSpeedDifference";
            labelMinimumSpeedDifference.TabIndex = 20;
            labelMinimumSpeedDifference.Text = "Min speed difference";
            // 
            // nudMinimumSpeedDifference
            // 
            nudMinimumSpeedDifference.Location = new System.Drawing.Point(117, 233);
            nudMinimumSpeedDifference.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudMinimumSpeedDifference.Name = "nudMinimumSpeedDifference";
            nudMinimumSpeedDifference.Size = new System.Drawing.Size(71, 20);
            nudMinimumSpeedDifference.TabIndex = 21;
            nudMinimumSpeedDifference.ValueChanged += preset_ValueChanged;
            // 
            // labelDeactivationSpeed
            // 
            labelDeactivationSpeed.AutoSize = true;
            labelDeactivationSpeed.Location = new System.Drawing.Point(3, 258);
            labelDeactivationSpeed.Name = "labelDeactivationSpeed";
            labelDeactivationSpeed.TabIndex = 22;
            labelDeactivationSpeed.Text = "Deactivation speed";
            // 
            // nudDeactivationSpeed
            // 
            nudDeactivationSpeed.Increment = new decimal(new int[] { 2, 0, 0, 0 });
            nudDeactivationSpeed.Location = new System.Drawing.Point(117, 256);
            nudDeactivationSpeed.Maximum = new decimal(new int[] { 510, 0, 0, 0 });
            nudDeactivationSpeed.Name = "nudDeactivationSpeed";
            nudDeactivationSpeed.Size = new System.Drawing.Size(71, 20);
            nudDeactivationSpeed.TabIndex = 23;
            nudDeactivationSpeed.ValueChanged += preset_ValueChanged;
            // 
            // labelWeldedDiffSpeedMargin
            // 
            labelWeldedDiffSpeedMargin.AutoSize = true;
            labelWeldedDiffSpeedMargin.Location = new System.Drawing.Point(3, 281);
            labelWeldedDiffSpeedMargin.Name = "labelWeldedDiffSpeedMargin";
            labelWeldedDiffSpeedMargin.TabIndex = 24;
            labelWeldedDiffSpeedMargin.Text = "Welded diff margin";
            // 
            // nudWeldedDiffSpeedMargin
            // 
            nudWeldedDiffSpeedMargin.Location = new System.Drawing.Point(117, 279);
            nudWeldedDiffSpeedMargin.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudWeldedDiffSpeedMargin.Name = "nudWeldedDiffSpeedMargin";
            nudWeldedDiffSpeedMargin.Size = new System.Drawing.Size(71, 20);
            nudWeldedDiffSpeedMargin.TabIndex = 25;
            nudWeldedDiffSpeedMargin.ValueChanged += preset_ValueChanged;
            // 
            // labelPidPeriod
            // 
            labelPidPeriod.AutoSize = true;
            labelPidPeriod.Location = new System.Drawing.Point(3, 304);
            labelPidPeriod.Name = "labelPidPeriod";
            labelPidPeriod.TabIndex = 26;
            labelPidPeriod.Text = "PID period";
            // 
            // nudPidPeriod
            // 
            nudPidPeriod.Location = new System.Drawing.Point(117, 302);
            nudPidPeriod.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudPidPeriod.Name = "nudPidPeriod";
            nudPidPeriod.Size = new System.Drawing.Size(71, 20);
            nudPidPeriod.TabIndex = 27;
            nudPidPeriod.ValueChanged += preset_ValueChanged;
            // 
            // labelPidPsetting
            // 
            labelPidPsetting.AutoSize = true;
            labelPidPsetting.Location = new System.Drawing.Point(3, 327);
            labelPidPsetting.Name = "labelPidPsetting";
            labelPidPsetting.TabIndex = 28;
            labelPidPsetting.Text = "PID P";
            // 
            // nudPidPsetting
            // 
            nudPidPsetting.Location = new System.Drawing.Point(117, 325);
            nudPidPsetting.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudPidPsetting.Name = "nudPidPsetting";
            nudPidPsetting.Size = new System.Drawing.Size(71, 20);
            nudPidPsetting.TabIndex = 29;
            nudPidPsetting.ValueChanged += preset_ValueChanged;
            // 
            // labelPidIsetting
            // 
            labelPidIsetting.AutoSize = true;
            labelPidIsetting.Location = new System.Drawing.Point(3, 350);
            labelPidIsetting.Name = "labelPidIsetting";
            labelPidIsetting.TabIndex = 30;
            labelPidIsetting.Text = "PID I";
            // 
            // nudPidIsetting
            // 
            nudPidIsetting.Location = new System.Drawing.Point(117, 348);
            nudPidIsetting.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudPidIsetting.Name = "nudPidIsetting";
            nudPidIsetting.Size = new System.Drawing.Size(71, 20);
            nudPidIsetting.TabIndex = 31;
            nudPidIsetting.ValueChanged += preset_ValueChanged;
            // 
            // labelPidDsetting
            // 
            labelPidDsetting.AutoSize = true;
            labelPidDsetting.Location = new System.Drawing.Point(3, 373);
            labelPidDsetting.Name = "labelPidDsetting";
            labelPidDsetting.TabIndex = 32;
            labelPidDsetting.Text = "PID D";
            // 
            // nudPidDsetting
            // 
            nudPidDsetting.Location = new System.Drawing.Point(117, 371);
            nudPidDsetting.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudPidDsetting.Name = "nudPidDsetting";
            nudPidDsetting.Size = new System.Drawing.Size(71, 20);
            nudPidDsetting.TabIndex = 33;
            nudPidDsetting.ValueChanged += preset_ValueChanged;
            // 
            // labelPidILimit
            // 
            labelPidILimit.AutoSize = true;
            labelPidILimit.Location = new System.Drawing.Point(3, 396);
            labelPidILimit.Name = "labelPidILimit";
            labelPidILimit.TabIndex = 34;
            labelPidILimit.Text = "PID I limit";
            // 
            // nudPidILimit
            // 
            nudPidILimit.Location = new System.Drawing.Point(117, 394);
            nudPidILimit.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudPidILimit.Name = "nudPidILimit";
            nudPidILimit.Size = new System.Drawing.Size(71, 20);
            nudPidILimit.TabIndex = 35;
            nudPidILimit.ValueChanged += preset_ValueChanged;
            // 
            // cbEnableFS
            // 
            cbEnableFS.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            cbEnableFS.Location = new System.Drawing.Point(3, 417);
            cbEnableFS.Name = "cbEnableFS";
            cbEnableFS.Size = new System.Drawing.Size(185, 20);
            cbEnableFS.TabIndex = 36;
            cbEnableFS.Text = "Enable flat shift";
            cbEnableFS.UseVisualStyleBackColor = true;
            cbEnableFS.CheckedChanged += preset_ValueChanged;
            // 
            // cbEnableLC
            // 
            cbEnableLC.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            cbEnableLC.Location = new System.Drawing.Point(3, 440);
            cbEnableLC.Name = "cbEnableLC";
            cbEnableLC.Size = new System.Drawing.Size(185, 20);
            cbEnableLC.TabIndex = 37;
            cbEnableLC.Text = "Enable launch control";
            cbEnableLC.UseVisualStyleBackColor = true;
            cbEnableLC.CheckedChanged += preset_ValueChanged;
            // 
            // cbUseSlowerDrivenWheel
            // 
            cbUseSlowerDrivenWheel.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            cbUseSlowerDrivenWheel.Location = new System.Drawing.Point(3, 463);
            cbUseSlowerDrivenWheel.Name = "cbUseSlowerDrivenWheel";
            cbUseSlowerDrivenWheel.Size = new System.Drawing.Size(185, 20);
            cbUseSlowerDrivenWheel.TabIndex = 38;
            cbUseSlowerDrivenWheel.Text = "Use slower driven wheel";
            cbUseSlowerDrivenWheel.UseVisualStyleBackColor = true;
            cbUseSlowerDrivenWheel.CheckedChanged += preset_ValueChanged;
            // 
            // cbUseSlowerReferenceWheel
            // 
            cbUseSlowerReferenceWheel.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            cbUseSlowerReferenceWheel.Location = new System.Drawing.Point(3, 486);
            cbUseSlowerReferenceWheel.Name = "cbUseSlowerReferenceWheel";
            cbUseSlowerReferenceWheel.Size = new System.Drawing.Size(185, 20);
            cbUseSlowerReferenceWheel.TabIndex = 39;
            cbUseSlowerReferenceWheel.Text = "Use slower reference wheel";
            cbUseSlowerReferenceWheel.UseVisualStyleBackColor = true;
            cbUseSlowerReferenceWheel.CheckedChanged += preset_ValueChanged;
            // 
            // cbStartRPMAfterCarMoving
            // 
            cbStartRPMAfterCarMoving.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            cbStartRPMAfterCarMoving.Location = new System.Drawing.Point(3, 509);
            cbStartRPMAfterCarMoving.Name = "cbStartRPMAfterCarMoving";
            cbStartRPMAfterCarMoving.Size = new System.Drawing.Size(185, 20);
            cbStartRPMAfterCarMoving.TabIndex = 40;
            cbStartRPMAfterCarMoving.Text = "After start RPM when moving";
            cbStartRPMAfterCarMoving.UseVisualStyleBackColor = true;
            cbStartRPMAfterCarMoving.CheckedChanged += preset_ValueChanged;
            // 
            // GeneralSettings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoScroll = true;
            Controls.Add(labelBasicRPMThreshold);
            Controls.Add(nudBasicRPMThreshold);
            Controls.Add(labelLaunchControlRPM);
            Controls.Add(nudLaunchControlRPM);
            Controls.Add(labelFlatShiftRPM);
            Controls.Add(nudFlatShiftRPM);
            Controls.Add(labelAfterStartRPM);
            Controls.Add(nudAfterStartRPM);
            Controls.Add(labelMinSlipThreshold);
            Controls.Add(nudMinSlipThreshold);
            Controls.Add(labelMinimumActivationSpeed);
            Controls.Add(nudMinimumActivationSpeed);
            Controls.Add(labelClutchReleaseDelayTcs);
            Controls.Add(nudClutchReleaseDelayTcs);
            Controls.Add(labelMaxTCSFuelCut);
            Controls.Add(nudMaxTCSFuelCut);
            Controls.Add(labelMaxRPMFuelCut);
            Controls.Add(nudMaxRPMFuelCut);
            Controls.Add(labelMinimumInjectionTimeForRPM);
            Controls.Add(nudMinimumInjectionTimeForRPM);
            Controls.Add(labelMinimumSpeedDifference);
            Controls.Add(nudMinimumSpeedDifference);
            Controls.Add(labelDeactivationSpeed);
            Controls.Add(nudDeactivationSpeed);
            Controls.Add(labelWeldedDiffSpeedMargin);
            Controls.Add(nudWeldedDiffSpeedMargin);
            Controls.Add(labelPidPeriod);
            Controls.Add(nudPidPeriod);
            Controls.Add(labelPidPsetting);
            Controls.Add(nudPidPsetting);
            Controls.Add(labelPidIsetting);
            Controls.Add(nudPidIsetting);
            Controls.Add(labelPidDsetting);
            Controls.Add(nudPidDsetting);
            Controls.Add(labelPidILimit);
            Controls.Add(nudPidILimit);
            Controls.Add(cbEnableFS);
            Controls.Add(cbEnableLC);
            Controls.Add(cbUseSlowerDrivenWheel);
            Controls.Add(cbUseSlowerReferenceWheel);
            Controls.Add(cbStartRPMAfterCarMoving);
            Name = "GeneralSettings";
            Size = new System.Drawing.Size(196, 560);
            ((System.ComponentModel.ISupportInitialize)nudBasicRPMThreshold).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudLaunchControlRPM).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudFlatShiftRPM).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudAfterStartRPM).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudMinSlipThreshold).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudMinimumActivationSpeed).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudClutchReleaseDelayTcs).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudMaxTCSFuelCut).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudMaxRPMFuelCut).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudMinimumInjectionTimeForRPM).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudMinimumSpeedDifference).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudDeactivationSpeed).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudWeldedDiffSpeedMargin).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudPidPeriod).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudPidPsetting).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudPidIsetting).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudPidDsetting).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudPidILimit).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelBasicRPMThreshold;
        private System.Windows.Forms.NumericUpDown nudBasicRPMThreshold;
        private System.Windows.Forms.Label labelLaunchControlRPM;
        private System.Windows.Forms.NumericUpDown nudLaunchControlRPM;
        private System.Windows.Forms.Label labelFlatShiftRPM;
        private System.Windows.Forms.NumericUpDown nudFlatShiftRPM;
        private System.Windows.Forms.Label labelAfterStartRPM;
        private System.Windows.Forms.NumericUpDown nudAfterStartRPM;
        private System.Windows.Forms.Label labelMinSlipThreshold;
        private System.Windows.Forms.NumericUpDown nudMinSlipThreshold;
        private System.Windows.Forms.Label labelMinimumActivationSpeed;
        private System.Windows.Forms.NumericUpDown nudMinimumActivationSpeed;
        private System.Windows.Forms.Label labelClutchReleaseDelayTcs;
        private System.Windows.Forms.NumericUpDown nudClutchReleaseDelayTcs;
        private System.Windows.Forms.Label labelMaxTCSFuelCut;
        private System.Windows.Forms.NumericUpDown nudMaxTCSFuelCut;
        private System.Windows.Forms.Label labelMaxRPMFuelCut;
        private System.Windows.Forms.NumericUpDown nudMaxRPMFuelCut;
        private System.Windows.Forms.Label labelMinimumInjectionTimeForRPM;
        private System.Windows.Forms.NumericUpDown nudMinimumInjectionTimeForRPM;
        private System.Windows.Forms.Label labelMinimumSpeedDifference;
        private System.Windows.Forms.NumericUpDown nudMinimumSpeedDifference;
        private System.Windows.Forms.Label labelDeactivationSpeed;
        private System.Windows.Forms.NumericUpDown nudDeactivationSpeed;
        private System.Windows.Forms.Label labelWeldedDiffSpeedMargin;
        private System.Windows.Forms.NumericUpDown nudWeldedDiffSpeedMargin;
        private System.Windows.Forms.Label labelPidPeriod;
        private System.Windows.Forms.NumericUpDown nudPidPeriod;
        private System.Windows.Forms.Label labelPidPsetting;
        private System.Windows.Forms.NumericUpDown nudPidPsetting;
        private System.Windows.Forms.Label labelPidIsetting;
        private System.Windows.Forms.NumericUpDown nudPidIsetting;
        private System.Windows.Forms.Label labelPidDsetting;
        private System.Windows.Forms.NumericUpDown nudPidDsetting;
        private System.Windows.Forms.Label labelPidILimit;
        private System.Windows.Forms.NumericUpDown nudPidILimit;
        private System.Windows.Forms.CheckBox cbEnableFS;
        private System.Windows.Forms.CheckBox cbEnableLC;
        private System.Windows.Forms.CheckBox cbUseSlowerDrivenWheel;
        private System.Windows.Forms.CheckBox cbUseSlowerReferenceWheel;
        private System.Windows.Forms.CheckBox cbStartRPMAfterCarMoving;
    }
}
