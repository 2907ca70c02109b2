/*
 * User control that edits one wheel's tire size, ABS tooth count and rollout within a Preset, with
 * the wheel chosen by WheelLocation. Set loads the matching preset fields into the controls. From
 * then on, every control change recomputes the rollout and diameter display and writes all five
 * values back into that same preset through Get. WheelLocation must be assigned before Set or Get,
 * since both choose the preset fields by it and copy no fields for any other value.
 */
using System;
using System.Windows.Forms;
using TCSConfigurator.Logic;
using static TCSConfigurator.Logic.Settings;

namespace TCSConfigurator.UI
{
    public partial class WheelConfig : UserControl
    {
        // settings
        private Preset currentPreset;
        /// <summary>
        /// True while Set loads the controls, so any change events raised during loading are not
        /// written back into the preset halfway through.
        /// </summary>
        private bool suspendUpdate;
        // wheel location
        private WheelLocation wheel;

        /// <summary>
        /// Computes the rollout from the designer defaults (195, 50, 15) so the rollout box holds a
        /// number before any preset is set. The Rollout getter parses that text and would throw on
        /// an empty box.
        /// </summary>
        public WheelConfig()
        {
            InitializeComponent();
            // initialize UI
            CalculateRollout();
        }

        public WheelLocation WheelLocation
        {
            get { return wheel; }
            set 
            {
                wheel = value;
            }
        }

        public void Set(Preset preset)
        {
            // store current preset
            currentPreset = preset;
            suspendUpdate = true;
            if (wheel == WheelLocation.FL)
            {
                nudToothCount.SetValueSafe(preset.ImpPerRevFL);
                nudDiameter.SetValueSafe(preset.RimSizeFL);
                nudProfile.SetValueSafe(preset.TireProfileFL);
                nudWidth.SetValueSafe(preset.TireWidthFL);
                // Rollout is assigned after the size controls, so the preset's stored rollout
                // replaces any value recomputed by their change handlers.
                Rollout = preset.WheelRolloutFL;
            }
            else if (wheel == WheelLocation.FR)
            {
                nudToothCount.SetValueSafe(preset.ImpPerRevFR);
                nudDiameter.SetValueSafe(preset.RimSizeFR);
                nudProfile.SetValueSafe(preset.TireProfileFR);
                nudWidth.SetValueSafe(preset.TireWidthFR);
                Rollout = preset.WheelRolloutFR;
            }
            else if (wheel == WheelLocation.RL)
            {
                nudToothCount.SetValueSafe(preset.ImpPerRevRL);
                nudDiameter.SetValueSafe(preset.RimSizeRL);
                nudProfile.SetValueSafe(preset.TireProfileRL);
                nudWidth.SetValueSafe(preset.TireWidthRL);
                Rollout = preset.WheelRolloutRL;
            }
            else if (wheel == WheelLocation.RR)
            {
                nudToothCount.SetValueSafe(preset.ImpPerRevRR);
                nudDiameter.SetValueSafe(preset.RimSizeRR);
                nudProfile.SetValueSafe(preset.TireProfileRR);
                nudWidth.SetValueSafe(preset.TireWidthRR);
                Rollout = preset.WheelRolloutRR;
            }
            suspendUpdate = false;
        }

        /// <summary>
        /// Rollout comes from the rounded text in the rollout box, so it is always a whole number
        /// of centimetres.
        /// </summary>
        public void Get(Preset preset)
        {
            if (wheel == WheelLocation.FL)
            {
                preset.WheelRolloutFL = (int)Rollout;
                preset.ImpPerRevFL = (int)nudToothCount.Value;
                preset.TireProfileFL = (int)nudProfile.Value;
                preset.RimSizeFL = (int)nudDiameter.Value;
                preset.TireWidthFL = (int)nudWidth.Value;
            }
            else if (wheel == WheelLocation.FR)
            {
                preset.WheelRolloutFR = (int)Rollout;
                preset.ImpPerRevFR = (int)nudToothCount.Value;
                preset.TireProfileFR = (int)nudProfile.Value;
                preset.RimSizeFR = (int)nudDiameter.Value;
                preset.TireWidthFR = (int)nudWidth.Value;
            }
            else if (wheel == WheelLocation.RL)
            {
                preset.WheelRolloutRL = (int)Rollout;
                preset.ImpPerRevRL = (int)nudToothCount.Value;
                preset.TireProfileRL = (int)nudProfile.Value;
                preset.RimSizeRL = (int)nudDiameter.Value;
                preset.TireWidthRL = (int)nudWidth.Value;
            }
            else if (wheel == WheelLocation.RR)
            {
                preset.WheelRolloutRR = (int)Rollout;
                preset.ImpPerRevRR = (int)nudToothCount.Value;
                preset.TireProfileRR = (int)nudProfile.Value;
                preset.RimSizeRR = (int)nudDiameter.Value;
                preset.TireWidthRR = (int)nudWidth.Value;
            }
        }

        /// <summary>
        /// Copies another wheel's values. Unlike Set, it does not suspend updates, so if this
        /// control already has a preset, each change is written into it. The copied rollout is
        /// assigned last and replaces the recomputed value shown in the box.
        /// </summary>
        public void CloneSettings(WheelConfig source)
        {
            nudToothCount.SetValueSafe(source.nudToothCount.Value);
            nudDiameter.SetValueSafe(source.nudDiameter.Value);
            nudProfile.SetValueSafe(source.nudProfile.Value);
            nudWidth.SetValueSafe(source.nudWidth.Value);
            Rollout = source.Rollout;
        }

        private void nudWidth_ValueChanged(object sender, EventArgs e)
        {
            CalculateRollout();
            preset_ValueChanged(sender, e);
        }

        private void nudProfile_ValueChanged(object sender, EventArgs e)
        {
            CalculateRollout();
            preset_ValueChanged(sender, e);
        }

        private void nudDiameter_ValueChanged(object sender, EventArgs e)
        {
            CalculateRollout();
            preset_ValueChanged(sender, e);
        }

        /// <summary>
        /// The rollout in cm is the tire's circumference. It adds rim inches times 2.54 to two
        /// sidewalls of width times profile percent in mm, divided by 10 for cm, then multiplies by
        /// pi. For the default 195/50 R15: 38.1 + 19.5 = 57.6 cm, times pi is about 180.96, shown
        /// as 181.
        /// </summary>
        private void CalculateRollout()
        {
            // rollout 
            Rollout = (((double)nudDiameter.Value * 2.54) + ((double)nudWidth.Value * (double)nudProfile.Value / 100.0 / 10.0 * 2.0)) * Math.PI;            
            // Reads back the rounded rollout, divides it by 3.14 and multiplies by 10 for mm: 181
            // gives about 576.4, shown as 576mm 22.7".
            Diameter = Rollout / 3.14 * 10;
        }

        private double Rollout
        {
            // Parses the rollout box with the current culture. The box is read-only and only the
            // setter writes it, so it always holds a whole number.
            get { return double.Parse(textBoxRollout.Text); }
            set 
            {                
                textBoxRollout.Text = Math.Round(value).ToString("0");
            }
        }

        private double Diameter
        {
            set
            {
                // Millimetres are truncated; inches (mm divided by 25.4) keep one decimal.
                tbDia.Text = $"{(int)value}mm {value / 25.4:0.0}\"";
            }
        }

        /// <summary>
        /// Steps through every allowed width and keeps the one whose computed rollout is nearest
        /// the displayed rollout.
        /// </summary>
        private void FindBestRolloutSetting()
        {            
            decimal bestWidth = 0;
            double bestRollout = 0;

            for (decimal i = nudWidth.Minimum; i <= nudWidth.Maximum; i += nudWidth.Increment)
            {
                double actual = (((double)nudDiameter.Value * 2.54) + ((double)i * (double)nudProfile.Value * 2.0 / 100.0 / 10.0)) * 3.141592;
                if (Math.Abs(Rollout - actual) < Math.Abs(Rollout - bestRollout))
                {
                    bestWidth = i;
                    bestRollout = actual;
                }
            }
            nudWidth.SetValueSafe((int)bestWidth);
        }

        /// <summary>
        /// Shared handler: the tooth count control is wired here directly, and the size controls
        /// reach it after recomputing the rollout. Nothing is written until Set has supplied a
        /// preset.
        /// </summary>
        private void preset_ValueChanged(object sender, EventArgs e)
        {
            if (suspendUpdate)
                return;

            if (currentPreset == null)
                return;

            Get(currentPreset);
        }
    }
}
