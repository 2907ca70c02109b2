using System;
using System.IO;
using System.Windows.Forms;
using TCSConfigurator.Logic;
using TCSConfigurator.Logic.Communication;

namespace TCSConfigurator.UI
{
    /// <summary>
    /// Uploads a firmware image chosen from the Firmware folder and shows the progress that
    /// SerialManagerV3.UpdateFirmware reports.
    /// </summary>
    public partial class FirmwareUpdate : Form
    {
        public FirmwareUpdate()
        {
            InitializeComponent();
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog();
            dlg.InitialDirectory = Common.GetFullPath("Firmware");
            dlg.Filter = "Firmware files|*.BIN";

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                textBoxFile.Text = dlg.FileName;
                buttonUpdate.Enabled = true;
            }
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            buttonUpdate.Enabled = false;
            buttonBrowse.Enabled = false;

            bool success = SerialManagerV3.UpdateFirmware(File.ReadAllBytes(textBoxFile.Text), ShowProgress);

            MessageBoxEx.Show(this, success ? "Firmware update succeeded" : "Firmware update failed", "Firmware update",
                MessageBoxButtons.OK, success ? MessageBoxIcon.Information : MessageBoxIcon.Error);

            buttonUpdate.Enabled = true;
            buttonBrowse.Enabled = true;
        }

        /// <summary>
        /// Runs on the UI thread inside the upload, so the form is repainted from here.
        /// </summary>
        private void ShowProgress(int percent, string text)
        {
            progressBar.Value = percent;
            if (!string.IsNullOrEmpty(text))
                labelStatus.Text = text;
            Application.DoEvents();
        }
    }
}
