namespace TCSConfigurator.Logic
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public class UpdateCheck
    {
        private static Form ownerForm;
        public static string Url;

        public static void CheckForUpdateThread(Form form)
        {
            ownerForm = form;
            var thread = new Thread(CheckForUpdate);
            thread.IsBackground = true;
            thread.Start();
        }

        public static void CheckForUpdate()
        {
            try
            {
                var url = Properties.Settings.Default.AppVersionCheckUrl;
                WebClient client = new WebClient();
                byte[] data = client.DownloadData(url);
                var reply = Encoding.UTF8.GetString(data);

                // Splits only on CRLF. A reply using bare LF gives a single line, so lines[1]
                // throws and the check silently does nothing.
                var lines = reply.Split(new[] { "\r\n" }, StringSplitOptions.None);
                Url = lines[1];
                // Both sides are eight-digit yyyyMMdd numbers, so a later day is always the larger
                // integer.
                if (int.Parse(Common.BuildDate().ToString("yyyyMMdd")) < int.Parse(lines[0]))
                {
                    // Invoke marshals onto the form's UI thread, because the message box must not
                    // be shown from this background thread.
                    ownerForm.Invoke(new Action(() =>
                    {
                        DownloadMessageBox();
                    }));
                }
            }
            catch
            {
                // No internet
            }
        }

        private static void DownloadMessageBox()
        {
            Uri downloadUri;
            if (!TryGetWebUri(Url, out downloadUri))
            {
                return;
            }

            if (MessageBoxEx.Show(ownerForm, "There is newer version available. Click yes to download it", "Newer version found", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Process.Start(downloadUri.AbsoluteUri);
            }
        }

        /// <summary>
        /// Accepts only absolute http or https URIs, after trimming. Blank or malformed text gives
        /// false with a null uri.
        /// </summary>
        private static bool TryGetWebUri(string value, out Uri uri)
        {
            if (string.IsNullOrWhiteSpace(value) || !Uri.TryCreate(value.Trim(), UriKind.Absolute, out uri))
            {
                uri = null;
                return false;
            }

            return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
        }

        public static void CheckForFirmwareUpdate(Form form, string currentFirmware)
        {
            ownerForm = form;
            try
            {
                // For each file the name is taken without its extension, and the text after the
                // first '-' is kept. For example, "X-123.BIN" becomes "123". A name without '-' or
                // a non-numeric part throws, and the whole check is silently skipped.
                var firmwareVersions =
                    Directory.GetFiles(Common.GetFullPath("Firmware"))
                        .Select(f => Path.GetFileNameWithoutExtension(f).Split('-')[1].Replace(".BIN", ""))
                        .ToList();

                // Compares the versions as integers, so "100" counts as newer than "99".
                if (firmwareVersions.Any(f => int.Parse(f) > int.Parse(currentFirmware)))
                {
                    MessageBoxEx.Show(ownerForm, "Newer firmware is available. Go to File->Firmware update menu to update", "Newer firmware available", MessageBoxButtons.OK);
                }
            }
            catch
            {
                // Ignored
            }
        }
    }
}
