/*
 * Shows one preset's general RPM, speed, fuel-cut and PID values in numeric up-downs and its
 * general flags in checkboxes, and writes edits straight back into that same preset object.
 * SetCurrentPreset keeps a reference to the preset and fills every control while suspendUpdate is
 * set, then clears the flag. After that, each change that reaches preset_ValueChanged copies all
 * controls into the kept preset through GetCurrentPreset. As a result, the preset mirrors the
 * whole form rather than only the edited field. GetCurrentPreset can also be called with any other
 * preset to copy the form into it.
 */
using System;
using System.Windows.Forms;
using TCSConfigurator.Logic;
using static TCSConfigurator.Logic.Settings;

namespace TCSConfigurator.UI
{
    /// <summary>
    /// Editor of the preset values that WheelConfig does not show.
    /// </summary>
    public partial class GeneralSettings : UserControl
    {
        /// <summary>
        /// This is the caller's preset object, not a copy, so edits made here show through the
        /// caller's reference. It stays null until SetCurrentPreset runs.
        /// </summary>
        private Preset currentPreset;
        /// <summary>
        /// While true, the change handlers do not write back, so that loading one control does not
        /// overwrite the preset fields of controls that are not loaded yet.
        /// </summary>
        private bool suspendUpdate;

        public GeneralSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the controls from the preset and keeps it, so later edits are written into it.
        /// </summary>
        public void SetCurrentPreset(Preset preset)
        {
            currentPreset = preset;
            // currentPreset already points at the new preset at this point, so any handler that
            // fires while loading would write the controls' previous values into it. Setting the
            // flag before the first control changes prevents that.
            suspendUpdate = true;
            nudBasicRPMThreshold.SetValueSafe(preset.BasicRPMThreshold);
            nudLaunchControlRPM.SetValueSafe(preset.LaunchControlRPM);
            nudFlatShiftRPM.SetValueSafe(preset.FlatShiftRPM);
            nudAfterStartRPM.SetValueSafe(preset.AfterStartRPM);
            nudMinSlipThreshold.SetValueSafe(preset.MinSlipThreshold);
            nudMinimumActivationSpeed.SetValueSafe(preset.MinimumActivationSpeed);
            nudClutchReleaseDelayTcs.SetValueSafe(preset.ClutchReleaseDelayTcs);
            nudMaxTCSFuelCut.SetValueSafe(preset.MaxTCSFuelCut);
            nudMaxRPMFuelCut.SetValueSafe(preset.MaxRPMFuelCut);
            nudMinimumInjectionTimeForRPM.SetValueSafe(preset.MinimumInjectionTimeForRPM);
            nudMinimumSpeedDifference.SetValueSafe(preset.MinimumSpeedDifference);
            nudDeactivationSpeed.SetValueSafe(preset.DeactivationSpeed);
            nudWeldedDiffSpeedMargin.SetValueSafe(preset.WeldedDiffSpeedMargin);
            nudPidPeriod.SetValueSafe(preset.PidPeriod);
            nudPidPsetting.SetValueSafe(preset.PidPsetting);
            nudPidIsetting.SetValueSafe(preset.PidIsetting);
            nudPidDsetting.SetValueSafe(preset.PidDsetting);
            nudPidILimit.SetValueSafe(preset.PidILimit);
            cbEnableFS.Checked = preset.GeneralFlags.EnableFS;
            cbEnableLC.Checked = preset.GeneralFlags.EnableLC;
            cbUseSlowerDrivenWheel.Checked = preset.GeneralFlags.UseSlowerDrivenWheel;
            cbUseSlowerReferenceWheel.Checked = preset.GeneralFlags.UseSlowerReferenceWheel;
            cbStartRPMAfterCarMoving.Checked = preset.GeneralFlags.StartRPMAfterCarMoving;
            suspendUpdate = false;
        }

        /// <summary>
        /// Copies every control into the given preset and overwrites all the listed fields. Each
        /// decimal Value is cast to int, which drops the fraction toward zero, so 2.7 becomes 2 and
        /// -2.7 becomes -2. A value beyond the int range throws OverflowException.
        /// </summary>
        public void GetCurrentPreset(Preset preset)
        {
            preset.BasicRPMThreshold = (int)nudBasicRPMThreshold.Value;
            preset.LaunchControlRPM = (int)nudLaunchControlRPM.Value;
            preset.FlatShiftRPM = (int)nudFlatShiftRPM.Value;
            preset.AfterStartRPM = (int)nudAfterStartRPM.Value;
            preset.MinSlipThreshold = (int)nudMinSlipThreshold.Value;
            preset.MinimumActivationSpeed = (int)nudMinimumActivationSpeed.Value;
            preset.ClutchReleaseDelayTcs = (int)nudClutchReleaseDelayTcs.Value;
            preset.MaxTCSFuelCut = (int)nudMaxTCSFuelCut.Value;
            preset.MaxRPMFuelCut = (int)nudMaxRPMFuelCut.Value;
            preset.MinimumInjectionTimeForRPM = (int)nudMinimumInjectionTimeForRPM.Value;
            preset.MinimumSpeedDifference = (int)nudMinimumSpeedDifference.Value;
            preset.DeactivationSpeed = (int)nudDeactivationSpeed.Value;
            preset.WeldedDiffSpeedMargin = (int)nudWeldedDiffSpeedMargin.Value;
            preset.PidPeriod = (int)nudPidPeriod.Value;
            preset.PidPsetting = (int)nudPidPsetting.Value;
            preset.PidIsetting = (int)nudPidIsetting.Value;
            preset.PidDsetting = (int)nudPidDsetting.Value;
            preset.PidILimit = (int)nudPidILimit.Value;
            preset.GeneralFlags.EnableFS = cbEnableFS.Checked;
            preset.GeneralFlags.EnableLC = cbEnableLC.Checked;
            preset.GeneralFlags.UseSlowerDrivenWheel = cbUseSlowerDrivenWheel.Checked;
            preset.GeneralFlags.UseSlowerReferenceWheel = cbUseSlowerReferenceWheel.Checked;
            preset.GeneralFlags.StartRPMAfterCarMoving = cbStartRPMAfterCarMoving.Checked;
        }

        private void preset_ValueChanged(object sender, EventArgs e)
        {
            // The null check covers changes made before any preset is loaded, when there is
            // nowhere to write.
            if (suspendUpdate || currentPreset == null)
                return;

            // Rewrites all fields, not only the one whose control changed, so a single handler can
            // serve every control.
            GetCurrentPreset(currentPreset);
        }
    }
}
