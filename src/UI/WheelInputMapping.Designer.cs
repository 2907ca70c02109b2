namespace TCSConfigurator.UI
{
    partial class WheelInputMapping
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.rr = new TCSConfigurator.UI.InputMapping();
            this.rl = new TCSConfigurator.UI.InputMapping();
            this.fr = new TCSConfigurator.UI.InputMapping();
            this.fl = new TCSConfigurator.UI.InputMapping();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonSave
            // 
            this.buttonSave.AutoSize = true;
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonSave.Location = new System.Drawing.Point(12, 196);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(81, 30);
            this.buttonSave.TabIndex = 4;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            // 
            // buttonDefault
            // 
            this.buttonDefault.AutoSize = true;
            this.buttonDefault.Location = new System.Drawing.Point(150, 196);
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.Size = new System.Drawing.Size(81, 30);
            this.buttonDefault.TabIndex = 5;
            this.buttonDefault.Text = "Default";
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(290, 195);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 16);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(81, 30);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // rr
            // 
            this.rr.InternalTitle = "Rear right speed";
            this.rr.Location = new System.Drawing.Point(12, 159);
            this.rr.Name = "rr";
            this.rr.Size = new System.Drawing.Size(383, 30);
            this.rr.TabIndex = 3;
            this.rr.Value = ((byte)(0));
            // 
            // rl
            // 
            this.rl.InternalTitle = "Rear left speed";
            this.rl.Location = new System.Drawing.Point(12, 123);
            this.rl.Name = "rl";
            this.rl.Size = new System.Drawing.Size(383, 30);
            this.rl.TabIndex = 2;
            this.rl.Value = ((byte)(0));
            // 
            // fr
            // 
            this.fr.InternalTitle = "Front right speed";
            this.fr.Location = new System.Drawing.Point(12, 87);
            this.fr.Name = "fr";
            this.fr.Size = new System.Drawing.Size(383, 30);
            this.fr.TabIndex = 1;
            this.fr.Value = ((byte)(0));
            // 
            // fl
            // 
            this.fl.InternalTitle = "Front left speed";
            this.fl.Location = new System.Drawing.Point(12, 51);
            this.fl.Name = "fl";
            this.fl.Size = new System.Drawing.Size(383, 30);
            this.fl.TabIndex = 0;
            this.fl.Value = ((byte)(0));
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(150, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(221, 23);
            this.label1.TabIndex = 7;
            this.label1.Text = "Device inputs";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // WheelInputMapping
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(383, 240);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonDefault);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.rr);
            this.Controls.Add(this.rl);
            this.Controls.Add(this.fr);
            this.Controls.Add(this.fl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "WheelInputMapping";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wheel input mapping";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private InputMapping fl;
        private InputMapping fr;
        private InputMapping rl;
        private InputMapping rr;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonDefault;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label label1;
    }
}
