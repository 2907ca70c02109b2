namespace TCSConfigurator.UI
{
    partial class WheelConfig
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
            labelSize = new System.Windows.Forms.Label();
            nudWidth = new System.Windows.Forms.NumericUpDown();
            nudProfile = new System.Windows.Forms.NumericUpDown();
            nudDiameter = new System.Windows.Forms.NumericUpDown();
            labelRollout = new System.Windows.Forms.Label();
            textBoxRollout = new System.Windows.Forms.TextBox();
            labelAbsToothCount = new System.Windows.Forms.Label();
            nudToothCount = new System.Windows.Forms.NumericUpDown();
            tbDia = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)nudWidth).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudProfile).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudDiameter).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudToothCount).BeginInit();
            SuspendLayout();
            // 
            // labelSize
            // 
            labelSize.AutoSize = true;
            labelSize.Location = new System.Drawing.Point(0, 0);
            labelSize.Name = "labelSize";
            labelSize.Size = new System.Drawing.Size(27, 13);
            labelSize.TabIndex = 0;
            labelSize.Text = "Size";
            // 
            // nudWidth
            // 
            nudWidth.Location = new System.Drawing.Point(34, 0);
            nudWidth.Maximum = new decimal(new int[] { 355, 0, 0, 0 });
            nudWidth.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            nudWidth.Name = "nudWidth";
            nudWidth.Size = new System.Drawing.Size(42, 20);
            nudWidth.TabIndex = 1;
            nudWidth.Value = new decimal(new int[] { 195, 0, 0, 0 });
            nudWidth.ValueChanged += nudWidth_ValueChanged;
            // 
            // nudProfile
            // 
            nudProfile.Location = new System.Drawing.Point(82, 0);
            nudProfile.Maximum = new decimal(new int[] { 105, 0, 0, 0 });
            nudProfile.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            nudProfile.Name = "nudProfile";
            nudProfile.Size = new System.Drawing.Size(42, 20);
            nudProfile.TabIndex = 2;
            nudProfile.Value = new decimal(new int[] { 50, 0, 0, 0 });
            nudProfile.ValueChanged += nudProfile_ValueChanged;
            // 
            // nudDiameter
            // 
            nudDiameter.Location = new System.Drawing.Point(130, 0);
            nudDiameter.Maximum = new decimal(new int[] { 25, 0, 0, 0 });
            nudDiameter.Minimum = new decimal(new int[] { 12, 0, 0, 0 });
            nudDiameter.Name = "nudDiameter";
            nudDiameter.Size = new System.Drawing.Size(42, 20);
            nudDiameter.TabIndex = 3;
            nudDiameter.Value = new decimal(new int[] { 15, 0, 0, 0 });
            nudDiameter.ValueChanged += nudDiameter_ValueChanged;
            // 
            // labelRollout
            // 
            labelRollout.AutoSize = true;
            labelRollout.Location = new System.Drawing.Point(0, 28);
            labelRollout.Name = "labelRollout";
            labelRollout.Size = new System.Drawing.Size(63, 13);
            labelRollout.TabIndex = 4;
            labelRollout.Text = "Rollout (cm)";
            // 
            // textBoxRollout
            // 
            textBoxRollout.Location = new System.Drawing.Point(70, 28);
            textBoxRollout.Name = "textBoxRollout";
            textBoxRollout.ReadOnly = true;
            textBoxRollout.Size = new System.Drawing.Size(99, 20);
            textBoxRollout.TabIndex = 5;
            // 
            // labelAbsToothCount
            // 
            labelAbsToothCount.AutoSize = true;
            labelAbsToothCount.Location = new System.Drawing.Point(2, 78);
            labelAbsToothCount.Name = "labelAbsToothCount";
            labelAbsToothCount.Size = new System.Drawing.Size(85, 13);
            labelAbsToothCount.TabIndex = 6;
            labelAbsToothCount.Text = "ABS tooth count";
            // 
            // nudToothCount
            // 
            nudToothCount.Location = new System.Drawing.Point(93, 74);
            nudToothCount.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudToothCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudToothCount.Name = "nudToothCount";
            nudToothCount.Size = new System.Drawing.Size(42, 20);
            nudToothCount.TabIndex = 7;
            nudToothCount.Value = new decimal(new int[] { 29, 0, 0, 0 });
            nudToothCount.ValueChanged += preset_ValueChanged;
            // 
            // tbDia
            // 
            tbDia.Location = new System.Drawing.Point(70, 51);
            tbDia.Name = "tbDia";
            tbDia.ReadOnly = true;
            tbDia.Size = new System.Drawing.Size(99, 20);
            tbDia.TabIndex = 9;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(0, 54);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(68, 13);
            label1.TabIndex = 8;
            label1.Text = "Tire diameter";
            // 
            // WheelConfig
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tbDia);
            Controls.Add(label1);
            Controls.Add(nudToothCount);
            Controls.Add(labelAbsToothCount);
            Controls.Add(textBoxRollout);
            Controls.Add(labelRollout);
            Controls.Add(nudDiameter);
            Controls.Add(nudProfile);
            Controls.Add(nudWidth);
            Controls.Add(labelSize);
            Name = "WheelConfig";
            Size = new System.Drawing.Size(172, 100);
            ((System.ComponentModel.ISupportInitialize)nudWidth).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudProfile).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudDiameter).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudToothCount).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelSize;
        private System.Windows.Forms.NumericUpDown nudWidth;
        private System.Windows.Forms.NumericUpDown nudProfile;
        private System.Windows.Forms.NumericUpDown nudDiameter;
        private System.Windows.Forms.Label labelRollout;
        private System.Windows.Forms.TextBox textBoxRollout;
        private System.Windows.Forms.Label labelAbsToothCount;
        private System.Windows.Forms.NumericUpDown nudToothCount;
        private System.Windows.Forms.TextBox tbDia;
        private System.Windows.Forms.Label label1;
    }
}
