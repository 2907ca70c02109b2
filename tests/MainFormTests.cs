/*
 * Drives MainForm and its controls directly: it finds child controls by designer name, sets their
 * values, and checks the result in Settings.Instance, in saved files or in control values. These
 * tests and the other test classes share process-wide state, including environment variables, the
 * current directory, Settings.Instance and Logger.Instance. That is why parallel test execution is
 * turned off for the assembly. Protected event methods are raised through reflection in place of
 * mouse and keyboard input.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TCSConfigurator.Logic;
using TCSConfigurator.Logic.Maps;
using TCSConfigurator.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TCSConfigurator.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Searches the whole control tree and casts the first match; a missing name throws
        /// IndexOutOfRangeException and a wrong type throws InvalidCastException.
        /// </summary>
        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void StartShowsBuiltInSettings()
        {
            using (var form = new MainForm())
            {
                // Preset 0 of the built-in resource is what the form is expected to show on start.
                var preset = Settings.InitializeSettings(Properties.Resources.settings).Presets[0];
                Assert.Equal(preset.RimSizeFL, (int)Find<NumericUpDown>(Find<WheelConfig>(form, "wheelConfigFL"), "nudDiameter").Value);
                Assert.Equal(preset.ImpPerRevRR, (int)Find<NumericUpDown>(Find<WheelConfig>(form, "wheelConfigRR"), "nudToothCount").Value);
                Assert.Equal(preset.MinSlipThreshold, (int)Find<NumericUpDown>(form, "nudMinSlipThreshold").Value);
                Assert.Equal(preset.FlatShiftRPM, (int)Find<NumericUpDown>(form, "nudFlatShiftRPM").Value);
                Assert.Contains(Common.BuildDate().ToString("yyyy-MM-dd"), form.Text);
                Assert.NotEqual(2000, Common.BuildDate().Year);
            }
        }

        [Fact]
        public void DefaultXmlInWorkingFolderIsShownAndUnreadableOneFallsBack()
        {
            var oldDir = Environment.CurrentDirectory;
            // A fresh folder with a Settings subfolder becomes the working directory, because the
            // form is expected to pick up Settings/Default.xml relative to it.
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(dir, "Settings"));
            Environment.CurrentDirectory = dir;
            try
            {
                var sett = Settings.InitializeSettings(Properties.Resources.settings);
                sett.Presets[0].LaunchControlRPM = 3300;
                Settings.SaveSettings(sett, Path.Combine("Settings", "Default.xml"));
                using (var form = new MainForm())
                    Assert.Equal(3300, (int)Find<NumericUpDown>(form, "nudLaunchControlRPM").Value);

                // After the file is overwritten with text that isn't settings, the form is
                // expected to fall back to 4500 instead of failing.
                File.WriteAllText(Path.Combine("Settings", "Default.xml"), "not settings");
                using (var form = new MainForm())
                    Assert.Equal(4500, (int)Find<NumericUpDown>(form, "nudLaunchControlRPM").Value);
            }
            finally
            {
                // The working directory is restored before the folder is deleted, since Windows
                // won't delete a folder that is a process's current directory.
                Environment.CurrentDirectory = oldDir;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void PresetEditReachesPresetAndSurvivesPresetSwitch()
        {
            using (var form = new MainForm())
            {
                var presets = Find<ComboBox>(form, "cbCurrentPreset");
                // Edits go to preset 1, so switching to preset 0 and back checks that the controls
                // reload per preset and that the edits are kept.
                presets.SelectedIndex = 1;
                Find<NumericUpDown>(form, "nudDeactivationSpeed").Value = 42;
                Find<CheckBox>(form, "cbEnableLC").Checked = true;
                Assert.Equal(42, Settings.Instance.Presets[1].DeactivationSpeed);
                Assert.True(Settings.Instance.Presets[1].GeneralFlags.EnableLC);

                presets.SelectedIndex = 0;
                // 10 and unchecked are what preset 0 is expected to hold from the built-in
                // settings.
                Assert.Equal(10, (int)Find<NumericUpDown>(form, "nudDeactivationSpeed").Value);
                Assert.False(Find<CheckBox>(form, "cbEnableLC").Checked);
                presets.SelectedIndex = 1;
                Assert.Equal(42, (int)Find<NumericUpDown>(form, "nudDeactivationSpeed").Value);
                Assert.True(Find<CheckBox>(form, "cbEnableLC").Checked);
            }
        }

        [Fact]
        public void SavedSettingsFileLoadsBackWithEdits()
        {
            var sett = Settings.InitializeSettings(Properties.Resources.settings);
            sett.Presets[3].PidILimit = 77;
            sett.Presets[3].GeneralFlags.UseSlowerDrivenWheel = true;
            // 0x1248 gives each wheel a single-bit input, the form WheelInputMapping keeps.
            sett.GlobalSett.WheelInputMapping = 0x1248;
            var path = Path.GetTempFileName();

            Settings.SaveSettings(sett, path);
            var loaded = Settings.LoadSettings(path);

            Assert.Equal(77, loaded.Presets[3].PidILimit);
            Assert.True(loaded.Presets[3].GeneralFlags.UseSlowerDrivenWheel);
            // Besides the edited fields, all of the current settings must survive the save and the
            // load.
            Assert.Equal(sett.GetCurrentSettings(), loaded.GetCurrentSettings());
            File.Delete(path);
        }

        [Fact]
        public void GlobalSettingsEditsReachSettings()
        {
            using (var form = new MainForm())
            {
                var global = new Settings.GlobalSettings();
                Find<ComboBox>(form, "cbLedOutput").SelectedIndex = 3;
                Find<ComboBox>(form, "cbIgnitionInjectors").SelectedIndex = 2;
                // 2.5 is expected to be stored as 125, that is 2.5 × 50.
                Find<NumericUpDown>(form, "nudRefVoltage").Value = 2.5m;

                Find<GlobalSettings>(form, "globalSettings1").GetGlobalSettings(global);

                // LED index 3 is expected to set both LED output flags, and injector index 2 to
                // clear CoilSetup1 and set CoilSetup2.
                Assert.True(global.GlobalFlags2.SlipOutputonLED && global.GlobalFlags2.DigitalOutputonLED);
                Assert.False(global.GlobalFlags2.CoilSetup1);
                Assert.True(global.GlobalFlags3.CoilSetup2);
                Assert.Equal(125, global.ReferenceVoltage);

                // 60 is beyond what the controls show, and both are expected to display 50.
                global.MaxIgnitionRetard = 60;
                global.MaxFuelEnrichment = 60;
                Find<GlobalSettings>(form, "globalSettings1").SetGlobalSettings(global);
                Assert.Equal(50, Find<NumericUpDown>(form, "nudIgnRetard").Value);
                Assert.Equal(50, Find<NumericUpDown>(form, "nudFuelEnrichment").Value);
            }
        }

        [Fact]
        public void MapCellTakesTypedValue()
        {
            using (var edit = new MapEdit())
            {
                var map = Map.SampleMap;
                edit.LoadMap(map);
                // Cells are found by Tag, which holds the map value entry each one edits.
                var cell = edit.Controls.Cast<Control>().First(c => c.Tag == map.Values[0]);
                var raise = typeof(Control).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance);

                // A double-click is expected to open a single TextBox editor, and Return to commit
                // its text to the map value and to the cell's label.
                raise.First(m => m.Name == "OnDoubleClick").Invoke(cell, new object[] { EventArgs.Empty });
                var box = edit.Controls.OfType<TextBox>().Single();
                box.Text = "-42";
                raise.First(m => m.Name == "OnKeyDown").Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });

                Assert.Equal(-42, map.Values[0].Value);
                Assert.Equal("-42", cell.Text);
            }
        }

        [Fact]
        public void WheelInputMappingPacksOneInputPerWheel()
        {
            using (var dialog = new WheelInputMapping())
            {
                dialog.Value = 0x1248;
                Assert.Equal(0x1248, dialog.Value);
                // Each nibble is one wheel. Single-bit nibbles 1, 2, 4 and 8 survive, but 3 has
                // two bits set and reads back as 0, turning 0x1234 into 0x1204.
                dialog.Value = 0x1234;
                Assert.Equal(0x1204, dialog.Value);
            }
        }

        [Fact]
        public void WheelCopiedFromFrontLeftReachesPreset()
        {
            using (var form = new MainForm())
            {
                var fl = Find<WheelConfig>(form, "wheelConfigFL");
                Find<NumericUpDown>(fl, "nudWidth").Value = 205;
                Find<NumericUpDown>(fl, "nudDiameter").Value = 17;

                // Copying FL into RR is expected to update preset 0 directly, including the
                // derived rollout, and not only the RR controls.
                Find<WheelConfig>(form, "wheelConfigRR").CloneSettings(fl);

                Assert.Equal(205, Settings.Instance.Presets[0].TireWidthRR);
                Assert.Equal(17, Settings.Instance.Presets[0].RimSizeRR);
                Assert.Equal(Settings.Instance.Presets[0].WheelRolloutFL, Settings.Instance.Presets[0].WheelRolloutRR);
            }
        }
    }
}
