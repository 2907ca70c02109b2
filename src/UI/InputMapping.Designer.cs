namespace TCSConfigurator.UI
{
	partial class InputMapping
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton rbFL;
		private System.Windows.Forms.RadioButton rbFR;
		private System.Windows.Forms.RadioButton rbRL;
		private System.Windows.Forms.RadioButton rbRR;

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
		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.rbFL = new System.Windows.Forms.RadioButton();
			this.rbFR = new System.Windows.Forms.RadioButton();
			this.rbRL = new System.Windows.Forms.RadioButton();
			this.rbRR = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 3);
			this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(73, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Rear left input";
			// 
			// rbFL
			// 
			this.rbFL.AutoSize = true;
			this.rbFL.Location = new System.Drawing.Point(91, 0);
			this.rbFL.Margin = new System.Windows.Forms.Padding(0);
			this.rbFL.Name = "rbFL";
			this.rbFL.Size = new System.Drawing.Size(37, 17);
			this.rbFL.TabIndex = 5;
			this.rbFL.TabStop = true;
			this.rbFL.Text = "FL";
			this.rbFL.UseVisualStyleBackColor = true;
			this.rbFL.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
			// 
			// rbFR
			// 
			this.rbFR.AutoSize = true;
			this.rbFR.Location = new System.Drawing.Point(128, 0);
			this.rbFR.Margin = new System.Windows.Forms.Padding(0);
			this.rbFR.Name = "rbFR";
			this.rbFR.Size = new System.Drawing.Size(39, 17);
			this.rbFR.TabIndex = 6;
			this.rbFR.TabStop = true;
			this.rbFR.Text = "FR";
			this.rbFR.UseVisualStyleBackColor = true;
			this.rbFR.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
			// 
			// rbRL
			// 
			this.rbRL.AutoSize = true;
			this.rbRL.Location = new System.Drawing.Point(167, 0);
			this.rbRL.Margin = new System.Windows.Forms.Padding(0);
			this.rbRL.Name = "rbRL";
			this.rbRL.Size = new System.Drawing.Size(39, 17);
			this.rbRL.TabIndex = 7;
			this.rbRL.TabStop = true;
			this.rbRL.Text = "RL";
			this.rbRL.UseVisualStyleBackColor = true;
			this.rbRL.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
			// 
			// rbRR
			// 
			this.rbRR.AutoSize = true;
			this.rbRR.Location = new System.Drawing.Point(206, 0);
			this.rbRR.Margin = new System.Windows.Forms.Padding(0);
			this.rbRR.Name = "rbRR";
			this.rbRR.Size = new System.Drawing.Size(41, 17);
			this.rbRR.TabIndex = 8;
			this.rbRR.TabStop = true;
			this.rbRR.Text = "RR";
			this.rbRR.UseVisualStyleBackColor = true;
			this.rbRR.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
			// 
			// InputMapping
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.rbRR);
			this.Controls.Add(this.rbRL);
			this.Controls.Add(this.rbFR);
			this.Controls.Add(this.rbFL);
			this.Controls.Add(this.label1);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "InputMapping";
			this.Size = new System.Drawing.Size(255, 19);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
