/*
 * Acts as the configurator's main window: it loads settings at startup, shows them in the global,
 * per-wheel and general editors, and moves them to and from the device through SerialManagerV3 or
 * to and from XML files. Settings.Instance is the shared state. Startup, a device read and a file
 * load each replace it, and SetCurrentSettings then pushes it into the controls.
 * GetCurrentSettings writes the control values back into that same object before a device write or
 * file save. The preset combo box picks which preset the wheel and general editors show, and the
 * copy-preset buttons change Settings.Instance directly after a Yes/No prompt.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using TCSConfigurator.Logic;
using TCSConfigurator.Logic.Communication;
using TCSConfigurator.Properties;
using Settings = TCSConfigurator.Logic.Settings;


namespace TCSConfigurator.UI
{
    public partial class MainForm : System.Windows.Forms.Form
    {

        private delegate void LogDelegate(string line);

        /// <summary>
        /// Static, so it can be read through the class without a form reference; it is set true on
        /// Activated and false on Deactivate.
        /// </summary>
        public static bool IsActive { get; private set; }


        /// <summary>
        /// Reads the user setting on every access; when true, HandleException also writes the full
        /// exception text to debug.log.
        /// </summary>
        private static bool IsDebugMode { get { return Properties.Settings.Default.DebugMode; } }

        public MainForm()
        {
            InitializeComponent();

            // Relative path, so it resolves against the process's current working directory.
            var settingsFile = Path.Combine("Settings", "Default.xml");
            if (System.IO.File.Exists(settingsFile) == true)
            {
                // If the file exists but reading or parsing it throws, the embedded resource
                // settings are used instead, so a bad file does not stop the form from opening.
                try
                {
                    Settings.Instance = Settings.InitializeSettings(System.IO.File.ReadAllText(settingsFile));
                }
                catch (Exception)
                {
                    Settings.Instance = Settings.InitializeSettings(Resources.settings);
                }
            }
            else
            {
                Settings.Instance = Settings.InitializeSettings(Resources.settings);
            }

            // Must come after Settings.Instance is assigned, because selecting a preset reads
            // CurrentPreset from Settings.Instance.
            SetCurrentSettings(Settings.Instance);

            SetVersionLabel();
        }

        private void SetVersionLabel()
        {

            // A Version of 0 leaves the firmware part empty, so the title ends in "Firmware: "
            // with nothing after it; Version 5 gives "Firmware: 5".
            this.Text = string.Format("RaceTCS Configurator V3 App: {0} Firmware: {1}", Common.BuildDate().ToString("yyyy-MM-dd"), (Settings.Instance.Version == 0 ? "" : Settings.Instance.Version.ToString()));
        }

        private void DisableLog()
        {
            // When logging is already off this returns at once; otherwise it turns logging off and
            // then blocks the UI thread for 3 seconds before returning.
            if (Logger.Instance.EnableLogging == true)
            {
                Logger.Instance.EnableLogging = false;
                Thread.Sleep(3000);
            }
        }

    

        private void buttonReadConfig_Click(object sender, EventArgs e)
        {
            var sett = SerialManagerV3.ReadSettings();
            
            // On a failed read the current settings and the editors stay as they were.
            if (sett == null)
            {
                MessageBoxEx.Show(this, "Read settings failed", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            
            // The read result is auto-saved before it replaces Settings.Instance and is shown in
            // the editors.
            sett.AutoSave();
            Settings.Instance = sett;

            SetCurrentSettings(sett);
            SetVersionLabel();

            MessageBoxEx.Show(this, "Read settings success", "", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Runs only after a successful read, once the success box is closed, and passes the
            // firmware version as a string.
            UpdateCheck.CheckForFirmwareUpdate(this, Logic.Settings.Instance.Version.ToString());


        }

        private void buttonWriteConfig_Click(object sender, EventArgs e)
        {
            // The returned object is Settings.Instance itself with the editor values written into
            // it, so the shared settings change even if the write then fails.
            var sett = GetCurrentSettings();
            sett.AutoSave();
            
           if (SerialManagerV3.WriteSettings(sett, 100))
           {
               MessageBoxEx.Show(this, "Save settings success", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
           }
           else
           {
               MessageBoxEx.Show(this, "Save settings failed", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
           }
        }

        private void SetCurrentSettings(Settings sett)
        {      
            globalSettings1.SetGlobalSettings(sett.GlobalSett);

            // Selecting index 1 and then 0 makes SelectedIndexChanged fire for preset 0 even when
            // 0 was already selected, because the event only fires on a change. On the first call
            // the index starts at -1, so both steps fire and the editors end up showing preset 0.
            cbCurrentPreset.SelectedIndex = 1;
            cbCurrentPreset.SelectedIndex = 0;
        }

        private Settings GetCurrentSettings()
        {
            // No copy is made: the changes below go straight into the shared instance.
            var sett = Settings.Instance;

            var preset = CurrentPreset;

     
            // Each editor writes its values into the preset that is selected now. The global
            // editor is read afterwards into GlobalSett.
            wheelConfigFL.Get(preset);
            wheelConfigFR.Get(preset);
            wheelConfigRL.Get(preset);
            wheelConfigRR.Get(preset);
            generalSettings1.GetCurrentPreset(preset);
            

           
            globalSettings1.GetGlobalSettings(sett.GlobalSett);

            if (Settings.Instance != null)
            {
                sett.Version = Settings.Instance.Version;
            }

            return sett;
        }

        internal void HandleException(Exception exception)
        {
            MessageBoxEx.Show(this, exception.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            if (IsDebugMode == true)
            {
                System.IO.File.WriteAllText("debug.log", exception.ToString());
            }

        }

        /// <summary>
        /// Overload for callers that hold the exception as an object. The argument must be an
        /// Exception for the cast to work.
        /// </summary>
        internal void HandleException(object p)
        {
            var exception = (Exception)p;

            MessageBoxEx.Show(this, exception.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            if (IsDebugMode == true)
            {
                // Overwrites any earlier debug.log in the working directory rather than appending
                // to it.
                System.IO.File.WriteAllText("debug.log", exception.ToString());
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            UpdateCheck.CheckForUpdateThread(this);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the File > Exit path asks for confirmation; FormClosing does nothing, so
            // closing the window any other way skips this prompt.
            if (MessageBoxEx.Show("Do you want to exit?", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                Close();
            }
        }

        private void saveSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var dlg = new SaveFileDialog())
            {
                dlg.InitialDirectory = Common.GetFullPath("Settings");
                dlg.Filter = "Xml files|*.xml";

                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The editor values are read into Settings.Instance only after a file name is
                    // confirmed, so cancelling the dialog leaves the shared settings as they were.
                    var settings = GetCurrentSettings();

                    Settings.SaveSettings(settings, dlg.FileName);
                }
            }
        }

        private void loadSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.InitialDirectory = Common.GetFullPath("Settings");
                dlg.Filter = "Xml files|*.xml";

                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The loaded settings must replace Settings.Instance before SetCurrentSettings
                    // runs, because the editors are filled through CurrentPreset.
                    var settings = Settings.LoadSettings(dlg.FileName);

                    Settings.Instance = settings;

                    SetCurrentSettings(settings);

                    SetVersionLabel();
                }
            }
        }

        

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox about = new AboutBox();
            about.ShowDialog();
        }

        private void plot1_EnableLogChanged(object sender, EventArgs e)
        {
            // Copies the plot's logging switch into the shared logger whenever the plot raises its
            // change event.
            Logger.Instance.EnableLogging = plot1.EnableLogging;
        }

      
       

        private void btnCopyToAllWheels_Click(object sender, EventArgs e)
        {
            // The front-left editor is the source. Only the other three editors change here; the
            // preset object changes later, when GetCurrentSettings reads the editors.
            wheelConfigFR.CloneSettings(wheelConfigFL);
            wheelConfigRR.CloneSettings(wheelConfigFL);
            wheelConfigRL.CloneSettings(wheelConfigFL);
        }

      

        private void firmwareUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Logging is stopped, waiting 3 seconds if it was on, before the firmware update
            // dialog opens.
            DisableLog();

            using (var form = new FirmwareUpdate())
            {
                form.StartPosition = FormStartPosition.CenterParent;
                form.TopMost = true;
                form.ShowDialog();
            }
        }

        private void MainForm_Activated(object sender, EventArgs e)
        {
            IsActive = true;
        }

        private void MainForm_Deactivate(object sender, EventArgs e)
        {
            IsActive = false;
        }

      

        private Settings.Preset CurrentPreset
        {
            get
            {
                // The combo index maps straight onto the preset list: items "1" to "6" are indexes
                // 0 to 5. With no selection the index is -1, which is out of range.
                return Settings.Instance.Presets[cbCurrentPreset.SelectedIndex];
            }
        }

        private void cbCurrentPreset_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only loads the newly chosen preset into the editors. Values still shown for the
            // previous preset are replaced without being written back into it.
            var preset = CurrentPreset;


            wheelConfigFL.Set(preset);
            wheelConfigFR.Set(preset);
            wheelConfigRL.Set(preset);
            wheelConfigRR.Set(preset);

            generalSettings1.SetCurrentPreset(preset);
        }

        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SerialManagerV3.Deinitialize();
        }

        private void btnCopyToAllPresets_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Do you want to copy current preset to all presets?", null, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                for (var i = 0; i < 6; i++)
                {
                    if (i != cbCurrentPreset.SelectedIndex)
                    {
                        Settings.Instance.Presets[i] = new Settings.Preset(CurrentPreset.GetData());
                    }
                }
            }
        }

        private void btnCopyWheelsToAllPresets_Click(object sender, EventArgs e)
        {
            // The loop covers presets 0 to 5 and skips the selected one. It copies the rim, tire
            // profile, tire width, rollout and impulses-per-revolution fields for all four wheels.
            // The values come from the stored preset, so editor changes not yet read back by
            // GetCurrentSettings are not copied.
            if (System.Windows.Forms.MessageBox.Show("Do you want to copy wheels settings from current preset to all presets?", null, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                for (var i = 0; i < 6; i++)
                {
                    if (i != cbCurrentPreset.SelectedIndex)
                    {
                        Settings.Instance.Presets[i].RimSizeFL = CurrentPreset.RimSizeFL;
                        Settings.Instance.Presets[i].RimSizeFR = CurrentPreset.RimSizeFR;
                        Settings.Instance.Presets[i].RimSizeRL = CurrentPreset.RimSizeRL;
                        Settings.Instance.Presets[i].RimSizeRR = CurrentPreset.RimSizeRR;

                        Settings.Instance.Presets[i].TireProfileFL = CurrentPreset.TireProfileFL;
                        Settings.Instance.Presets[i].TireProfileFR = CurrentPreset.TireProfileFR;
                        Settings.Instance.Presets[i].TireProfileRL = CurrentPreset.TireProfileRL;
                        Settings.Instance.Presets[i].TireProfileRR = CurrentPreset.TireProfileRR;

                        Settings.Instance.Presets[i].TireWidthFL = CurrentPreset.TireWidthFL;
                        Settings.Instance.Presets[i].TireWidthFR = CurrentPreset.TireWidthFR;
                        Settings.Instance.Presets[i].TireWidthRL = CurrentPreset.TireWidthRL;
                        Settings.Instance.Presets[i].TireWidthRR = CurrentPreset.TireWidthRR;

                        Settings.Instance.Presets[i].WheelRolloutFL = CurrentPreset.WheelRolloutFL;
                        Settings.Instance.Presets[i].WheelRolloutFR = CurrentPreset.WheelRolloutFR;
                        Settings.Instance.Presets[i].WheelRolloutRL = CurrentPreset.WheelRolloutRL;
                        Settings.Instance.Presets[i].WheelRolloutRR = CurrentPreset.WheelRolloutRR;

                        Settings.Instance.Presets[i].ImpPerRevFL = CurrentPreset.ImpPerRevFL;
                        Settings.Instance.Presets[i].ImpPerRevFR = CurrentPreset.ImpPerRevFR;
                        Settings.Instance.Presets[i].ImpPerRevRL = CurrentPreset.ImpPerRevRL;
                        Settings.Instance.Presets[i].ImpPerRevRR = CurrentPreset.ImpPerRevRR;
                    }
                }
            }
        }

        private void btnCopyToAllPresetsExceptSlip_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Do you want to copy current preset (excep slip thresholds) to all presets?", null, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                for (var i = 0; i < 6; i++)
                {
                    if (i != cbCurrentPreset.SelectedIndex)
                    {
                        // The target preset's three slip-related values are saved before it is
                        // replaced by a preset built from the current one's data, then restored.
                        // As a result each other preset takes every value from the current one
                        // except these three.
                        int minSlipThreshold = Settings.Instance.Presets[i].MinSlipThreshold;
                        int minimumSpeedDifference = Settings.Instance.Presets[i].MinimumSpeedDifference;
                        int deactivationSpeed = Settings.Instance.Presets[i].DeactivationSpeed;

                        Settings.Instance.Presets[i] = new Settings.Preset(CurrentPreset.GetData());


                        Settings.Instance.Presets[i].MinSlipThreshold = minSlipThreshold;
                        Settings.Instance.Presets[i].MinimumSpeedDifference = minimumSpeedDifference;
                        Settings.Instance.Presets[i].DeactivationSpeed = deactivationSpeed;

                    }
                }
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void findABSRefVoltageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only a return value of 1 counts as success; any other value shows the failure
            // message.
            if(SerialManagerV3.CheckAbsRefVoltage() == 1)
            {
                MessageBoxEx.Show(this, "Find ABS ref voltage success", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBoxEx.Show(this, "Find ABS ref voltage failed", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
                        
        }
    }
}
