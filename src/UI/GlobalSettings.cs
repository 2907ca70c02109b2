/*
 * A user control that copies a Settings.GlobalSettings object into its editing controls and back.
 * SetGlobalSettings fills the controls from a settings object, and GetGlobalSettings writes the
 * current control state into the object passed in. Several combo boxes pack two boolean flags into
 * one index, with bit 0 and bit 1 of SelectedIndex each standing for one flag. The torque
 * reduction curve is edited as comma-separated text and normalised to exactly eight bytes. Wheel
 * input mapping bypasses this round trip and is written straight to Settings.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TCSConfigurator.Logic;

namespace TCSConfigurator.UI
{
    public partial class GlobalSettings : UserControl
    {
        public GlobalSettings()
        {
            InitializeComponent();
        }

        private void SetValueSafe(NumericUpDown nud, int value)
        {
            Logic.NumericUpDownExtension.SetValueSafe(nud, value);
        }

        private void SetValueSafe(NumericUpDown nud, decimal value)
        {
            Logic.NumericUpDownExtension.SetValueSafe(nud, value);
        }

        public void SetGlobalSettings(Settings.GlobalSettings global)
        {
            SetValueSafe(nudEventsPerRev, global.RpmInputDivider);
            // The stored value is 50 times the voltage: stored 125 shows as 2.50 V, and the
            // control's 0.02 V step equals one stored unit.
            SetValueSafe(nudRefVoltage, (decimal)(global.ReferenceVoltage / 50d));

            // Exactly one of these four tests matches, so the clutch item "0".."3" takes bit 0
            // from InvertClutchLogic and bit 1 from ClutchPullDown.
            if (!global.GlobalFlags.ClutchPullDown && !global.GlobalFlags.InvertClutchLogic) { cmbClutchConfig.SelectedItem = "0"; }
            if (!global.GlobalFlags.ClutchPullDown && global.GlobalFlags.InvertClutchLogic) { cmbClutchConfig.SelectedItem = "1"; }
            if (global.GlobalFlags.ClutchPullDown && !global.GlobalFlags.InvertClutchLogic) { cmbClutchConfig.SelectedItem = "2"; }
            if (global.GlobalFlags.ClutchPullDown && global.GlobalFlags.InvertClutchLogic) { cmbClutchConfig.SelectedItem = "3"; }
            cbInvertTcsOutput.Checked = global.GlobalFlags.InvertLedLogic;
            cbAntiTheftEnabled.Checked = global.GlobalFlags.AntiTheftEnabled;
            cbIsFrontWheelDrive.Checked = global.GlobalFlags.IsFWD;
            cbFSLCAlwaysOn.Checked = global.GlobalFlags.LCFSAlwaysOn;
            cbLowWheelToothCount.Checked = global.GlobalFlags2.LowWheelToothCount;
            cbStaged.SelectedIndex = global.StagedInjection;
            cbDiagnostics.Checked = global.GlobalFlags2.Diagnostics;
            cbLedOutput.SelectedIndex = 0;
            if (global.GlobalFlags2.DigitalOutputonLED)
            {
                cbLedOutput.SelectedIndex += 2;
            }
            if (global.GlobalFlags2.SlipOutputonLED)
            {
                cbLedOutput.SelectedIndex += 1;
            }
            // CoilSetup1 is bit 0 and CoilSetup2 is bit 1; both set gives index 3 ("Passive
            // Coils"). Each index change raises cbIgnitionInjectors_SelectedIndexChanged, which
            // updates the enabled state of the retard and enrichment boxes.
            cbIgnitionInjectors.SelectedIndex = (global.GlobalFlags2.CoilSetup1) ? 1 : 0;
            if (global.GlobalFlags3.CoilSetup2)
            {
                cbIgnitionInjectors.SelectedIndex += 2;
            }

            cbInj8FuelCutOut.Checked = global.GlobalFlags2.UseInj8AsFuelCutIndicator;
            tbPowerCutCurve.Text = String.Join(",", global.PowerCutCurve.Select(a => a.ToString()).ToArray());
            // A stored value outside 0..50 is clamped into the control's range.
            SetValueSafe(nudIgnRetard, global.MaxIgnitionRetard);
            SetValueSafe(nudWheelSpeedFilter, global.WheelSpeedFilter);
            cbAutoLedOff.Checked = global.GlobalFlags3.AutoLedOff;
            SetValueSafe(nudFuelEnrichment, global.MaxFuelEnrichment);
        }

        public void GetGlobalSettings(Settings.GlobalSettings global)
        {
            global.RpmInputDivider = (int)nudEventsPerRev.Value;
            // The cast truncates: 2.50 V becomes 125.
            global.ReferenceVoltage = (int)(nudRefVoltage.Value * 50);

            global.GlobalFlags.InvertClutchLogic = (cmbClutchConfig.SelectedIndex == 1 || cmbClutchConfig.SelectedIndex == 3);
            global.GlobalFlags.ClutchPullDown = (cmbClutchConfig.SelectedIndex == 2 || cmbClutchConfig.SelectedIndex == 3);
            global.GlobalFlags.InvertLedLogic = cbInvertTcsOutput.Checked;
            global.GlobalFlags.AntiTheftEnabled = cbAntiTheftEnabled.Checked;
            global.GlobalFlags.IsFWD = cbIsFrontWheelDrive.Checked;
            global.GlobalFlags.LCFSAlwaysOn = cbFSLCAlwaysOn.Checked;
            // The staged injection index 0..2 is stored as is.
            global.StagedInjection = cbStaged.SelectedIndex;
            global.GlobalFlags2.Diagnostics = cbDiagnostics.Checked;
            global.GlobalFlags2.SlipOutputonLED = ((cbLedOutput.SelectedIndex & 1) == 1);
            global.GlobalFlags2.DigitalOutputonLED = ((cbLedOutput.SelectedIndex & 2) == 2);
            global.GlobalFlags2.LowWheelToothCount = cbLowWheelToothCount.Checked;
            global.GlobalFlags2.UseInj8AsFuelCutIndicator = cbInj8FuelCutOut.Checked;
            global.GlobalFlags2.CoilSetup1 = ((cbIgnitionInjectors.SelectedIndex & 1) == 1);
            global.GlobalFlags3.CoilSetup2 = (((cbIgnitionInjectors.SelectedIndex >> 1) & 1) == 1);
            global.GlobalFlags3.AutoLedOff = cbAutoLedOff.Checked;
            // The text is re-parsed here, so a value typed without leaving the box is still picked
            // up.
            global.PowerCutCurve = GetPowerCurveFromText();
            global.MaxIgnitionRetard = (int)nudIgnRetard.Value;
            global.WheelSpeedFilter = (int)nudWheelSpeedFilter.Value;
            global.MaxFuelEnrichment = (int)nudFuelEnrichment.Value;

        }

        /// <summary>
        /// Splits on commas, dropping empty entries, and parses each piece as a byte. If any piece
        /// fails, for example a non-number or a value over 255, the whole result stays at eight
        /// zeros. A shorter list is padded by repeating its last value: "10,20,30" becomes
        /// 10,20,30,30,30,30,30,30. Empty text gives eight zeros, and a longer list keeps only its
        /// first eight values.
        /// </summary>
        private byte[] GetPowerCurveFromText()
        {
            var toret = new List<byte>(new byte[8]);

            try
            {
                toret = tbPowerCutCurve.Text.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select(s => byte.Parse(s)).ToList();

            }
            catch
            {
                //ignore exception and use defaults
            }

            while (toret.Count < 8)
            {
                toret.Add(toret.Count > 0 ? toret.Last() : (byte)0);
            }
            toret = toret.Take(8).ToList();


            return toret.ToArray();
        }

        private void tbPowerCutCurve_Leave(object sender, EventArgs e)
        {
            // Rewrites the box in normalised form, so the user sees the eight values that will be
            // saved.
            tbPowerCutCurve.Text = String.Join(",", GetPowerCurveFromText().Select(v => v.ToString()).ToArray());

        }

        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        private void nudIgnRetard_ValueChanged(object sender, EventArgs e)
        {
            // Rounds down to a multiple of 5, so 23 becomes 20. Setting Value raises this handler
            // again, but the second pass finds a multiple of 5 and stops.
            if (((int)(nudIgnRetard.Value / 5))*5 != (int)nudIgnRetard.Value)
            {
                nudIgnRetard.Value = ((int)(nudIgnRetard.Value / 5)) * 5;
            }
        }

        private void buttonWheelInputMapping_Click(object sender, EventArgs e)
        {
            using (var dialog = new WheelInputMapping())
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.Value = Settings.Instance.GlobalSett.WheelInputMapping;
                // Only DialogResult.Yes commits the edited mapping; any other result leaves the
                // stored mapping unchanged.
                if (dialog.ShowDialog(this) == DialogResult.Yes)
                {
                    Settings.Instance.GlobalSett.WheelInputMapping = dialog.Value;
                }
            }
        }

        private void GlobalSettings_Load(object sender, EventArgs e)
        {

        }

        private void cbIgnitionInjectors_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Retard is editable for any coil mode (index above 0); fuel enrichment is editable
            // only in injector mode.
            nudIgnRetard.Enabled = cbIgnitionInjectors.SelectedIndex > 0;
            nudFuelEnrichment.Enabled = !nudIgnRetard.Enabled;

        }
    }
}
