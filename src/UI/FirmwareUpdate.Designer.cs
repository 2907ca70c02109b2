namespace TCSConfigurator.UI
{
    partial class FirmwareUpdate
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
            textBoxFile = new System.Windows.Forms.TextBox();
            buttonBrowse = new System.Windows.Forms.Button();
            buttonUpdate = new System.Windows.Forms.Button();
            progressBar = new System.Windows.Forms.ProgressBar();
            labelStatus = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // textBoxFile
            // 
            textBoxFile.Location = new System.Drawing.Point(12, 14);
            textBoxFile.Name = "textBoxFile";
            textBoxFile.ReadOnly = true;
            textBoxFile.Size = new System.Drawing.Size(279, 20);
            textBoxFile.TabIndex = 0;
            // 
            // buttonBrowse
            // 
            buttonBrowse.Location = new System.Drawing.Point(297, 12);
            buttonBrowse.Name = "buttonBrowse";
            buttonBrowse.Size = new System.Drawing.Size(75, 23);
            buttonBrowse.TabIndex = 1;
            buttonBrowse.Text = "Browse...";
            buttonBrowse.UseVisualStyleBackColor = true;
            buttonBrowse.Click += buttonBrowse_Click;
            // 
            // buttonUpdate
            // 
            buttonUpdate.Enabled = false;
            buttonUpdate.Location = new System.Drawing.Point(297, 41);
            buttonUpdate.Name = "buttonUpdate";
            buttonUpdate.Size = new System.Drawing.Size(75, 23);
            buttonUpdate.TabIndex = 2;
            buttonUpdate.Text = "Update";
            buttonUpdate.UseVisualStyleBackColor = true;
            buttonUpdate.Click += buttonUpdate_Click;
            // 
            // progressBar
            // 
            progressBar.Location = new System.Drawing.Point(12, 41);
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(279, 23);
            progressBar.TabIndex = 3;
            // 
            // labelStatus
            // 
            labelStatus.AutoSize = true;
            labelStatus.Location = new System.Drawing.Point(12, 72);
            labelStatus.Name = "labelStatus";
            labelStatus.TabIndex = 4;
            labelStatus.Text = "Choose a firmware image";
            // 
            // FirmwareUpdate
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(384, 96);
            Controls.Add(labelStatus);
            Controls.Add(progressBar);
            Controls.Add(buttonUpdate);
            Controls.Add(buttonBrowse);
            Controls.Add(textBoxFile);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FirmwareUpdate";
            ShowInTaskbar = false;
            Text = "Firmware update";
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxFile;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelStatus;
    }
}
