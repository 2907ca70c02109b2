/*
 * Models a 424-byte controller settings image and converts it to and from XML. The image is a
 * 40-byte global block followed by six 64-byte preset blocks. The byte[] constructors decode it,
 * and GetCurrentSettings and Preset.GetData encode it again at the same offsets. The flag classes
 * keep a raw byte in Value and expose single bits as bools. XmlSerializer saves and loads whole
 * Settings objects, and AutoSave writes a timestamped copy.
 */
namespace TCSConfigurator.Logic
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public class Settings
    {
        /// <summary>
        /// 40 + 6 × 64 = 424. The byte[] constructor silently ignores input of any other length and
        /// keeps the defaults.
        /// </summary>
        public static readonly int ByteCount = 424;// 40 + 6 * 64;

        /// <summary>
        /// A shared static slot for the settings currently in use. Nothing here assigns it.
        /// </summary>
        public static Settings Instance { get; set; }

        /// <summary>
        /// Holds the fields stored in the first 40 bytes of the image.
        /// </summary>
        public class GlobalSettings
        {
            public int RpmInputDivider { get; set; }

            public int ReferenceVoltage { get; set; }

            public GlobalFlags GlobalFlags { get; set; }

            public GlobalFlags2 GlobalFlags2 { get; set; }

            public GlobalFlags3 GlobalFlags3 { get; set; }

            public int StagedInjection { get; set; }

            /// <summary>
            /// Stored at offsets 12–19 and written back as is. A length other than 8 would shift
            /// every later global field in GetCurrentSettings.
            /// </summary>
            public byte[] PowerCutCurve { get; set; }

            public int MaxIgnitionRetard { get; set; }

            public int MaxFuelEnrichment { get; set; }

            /// <summary>
            /// A 16-bit value stored at offsets 21–22.
            /// </summary>
            public ushort WheelInputMapping { get; set; }

            public int WheelSpeedFilter { get; set; }

            public GlobalSettings()
            {
                GlobalFlags = new GlobalFlags();
                GlobalFlags2 = new GlobalFlags2();
                GlobalFlags3 = new GlobalFlags3();
                PowerCutCurve = new byte[8];
                // The default is 33 × 1025 = 33825, kept until decoded data replaces it.
                WheelInputMapping = (ushort)(33 * 1025);
                WheelSpeedFilter = 0;
            }
        }

        /// <summary>
        /// Bit view of preset byte 17. Bits 0x01, 0x40 and 0x80 have no property, but they survive
        /// a round trip because Value is stored whole.
        /// </summary>
        public class GeneralFlags
        {
            public int Value { get; set; }

            public bool EnableFS
            {
                get { return (Value & 0x02) == 0x02; }
                set
                {
                    // Setting ORs the bit in and clearing ANDs with its complement, leaving the
                    // other bits alone. For example, a Value of 0x05 becomes 0x07 when set and
                    // goes back to 0x05 when cleared.
                    if (value) Value |= 0x02;
                    else Value &= ~0x02;
                }
            }

            public bool EnableLC
            {
                get { return (Value & 0x04) == 0x04; }
                set
                {
                    if (value) Value |= 0x04;
                    else Value &= ~0x04;
                }
            }

            public bool UseSlowerDrivenWheel
            {
                get { return (Value & 0x08) == 0x08; }
                set
                {
                    if (value) Value |= 0x08;
                    else Value &= ~0x08;
                }
            }

            public bool UseSlowerReferenceWheel
            {
                get { return (Value & 0x10) == 0x10; }
                set
                {
                    if (value) Value |= 0x10;
                    else Value &= ~0x10;
                }
            }

            public bool StartRPMAfterCarMoving
            {
                get { return (Value & 0x20) == 0x20; }
                set
                {
                    if (value) Value |= 0x20;
                    else Value &= ~0x20;
                }
            }
        }

        /// <summary>
        /// Bit view of global byte 4. Bit 0x04 has no property and is kept only through Value.
        /// </summary>
        public class GlobalFlags2
        {
            public int Value { get; set; }

            public bool Diagnostics
            {
                get { return (Value & 0x01) == 0x01; }
                set
                {
                    if (value) Value |= 0x01;
                    else Value &= ~0x01;
                }
            }

            public bool SlipOutputonLED
            {
                get { return (Value & 0x02) == 0x02; }
                set
                {
                    if (value) Value |= 0x02;
                    else Value &= ~0x02;
                }
            }

            public bool DigitalOutputonLED
            {
                get { return (Value & 0x08) == 0x08; }
                set
                {
                    if (value) Value |= 0x08;
                    else Value &= ~0x08;
                }
            }

            public bool LowWheelToothCount
            {
                get { return (Value & 0x10) == 0x10; }
                set
                {
                    if (value) Value |= 0x10;
                    else Value &= ~0x10;
                }
            }

            public bool UseGPSSpeedInput
            {
                get { return (Value & 0x20) == 0x20; }
                set
                {
                    if (value) Value |= 0x20;
                    else Value &= ~0x20;
                }
            }

            public bool CoilSetup1
            {
                get { return (Value & 0x40) == 0x40; }
                set
                {
                    if (value) Value |= 0x40;
                    else Value &= ~0x40;
                }
            }

            public bool UseInj8AsFuelCutIndicator
            {
                get { return (Value & 0x80) == 0x80; }
                set
                {
                    if (value) Value |= 0x80;
                    else Value &= ~0x80;
                }
            }
        }

        /// <summary>
        /// Bit view of global byte 5, with properties only for bits 0x01 and 0x02.
        /// </summary>
        public class GlobalFlags3
        {
            public int Value { get; set; }

            public bool CoilSetup2
            {
                get { return (Value & 0x01) == 0x01; }
                set
                {
                    if (value) Value |= 0x01;
                    else Value &= ~0x01;
                }
            }

            public bool AutoLedOff
            {
                get { return (Value & 0x02) == 0x02; }
                set
                {
                    if (value) Value |= 0x02;
                    else Value &= ~0x02;
                }
            }
        }

        /// <summary>
        /// Bit view of global byte 2. Bit 0x10 has no property and is kept only through Value.
        /// </summary>
        public class GlobalFlags
        {
            public int Value { get; set; }

            public bool ClutchPullDown
            {
                get { return (Value & 0x01) == 0x01; }
                set
                {
                    if (value) Value |= 0x01;
                    else Value &= ~0x01;
                }
            }

            public bool InvertClutchLogic
            {
                get { return (Value & 0x02) == 0x02; }
                set
                {
                    if (value) Value |= 0x02;
                    else Value &= ~0x02;
                }
            }

            public bool OutputSlipVoltage
            {
                get { return (Value & 0x04) == 0x04; }
                set
                {
                    if (value) Value |= 0x04;
                    else Value &= ~0x04;
                }

            }

            public bool LCFSAlwaysOn
            {
                get { return (Value & 0x08) == 0x08; }
                set
                {
                    if (value) Value |= 0x08;
                    else Value &= ~0x08;
                }

            }

            public bool IsFWD
            {
                get { return (Value & 0x20) == 0x20; }
                set
                {
                    if (value) Value |= 0x20;
                    else Value &= ~0x20;
                }
            }

            public bool AntiTheftEnabled
            {
                get { return (Value & 0x40) == 0x40; }
                set
                {
                    if (value) Value |= 0x40;
                    else Value &= ~0x40;
                }
            }

            public bool InvertLedLogic
            {
                get { return (Value & 0x80) == 0x80; }
                set
                {
                    if (value) Value |= 0x80;
                    else Value &= ~0x80;
                }
            }
        }

        /// <summary>
        /// One 64-byte preset block. Offsets 0–9 and 12–49 hold data. Offsets 10–11 and 50–63 are
        /// written as zero and ignored when read.
        /// </summary>
        public class Preset
        {
            public Preset()
            {
                GeneralFlags = new GeneralFlags();
            }

            /// <summary>
            /// Decodes only an exact 64-byte block. Any other length leaves every number at 0, with
            /// empty flags. Some bytes are scaled up: for example, byte 13 = 25 gives
            /// ClutchReleaseDelayTcs 250. Tire widths are multiplied by 5 and DeactivationSpeed by
            /// 2.
            /// </summary>
            public Preset(byte[] data)
            {
                GeneralFlags = new GeneralFlags();
                if (data.Length == 64)
                {
                    // 16-bit fields are read with Common.ToUInt16 and written with
                    // Common.GetBytes. The two must agree on byte order for a block to round-trip.
                    BasicRPMThreshold = Common.ToUInt16(data, 0);
                    LaunchControlRPM = Common.ToUInt16(data, 2);
                    FlatShiftRPM = Common.ToUInt16(data, 4);
                    AfterStartRPM = Common.ToUInt16(data, 6);
                    MinSlipThreshold = Common.ToUInt16(data, 8);
                    MinimumActivationSpeed = data[12];
                    ClutchReleaseDelayTcs = data[13] * 10;
                    MaxTCSFuelCut = data[14];
                    MaxRPMFuelCut = data[15];
                    MinimumInjectionTimeForRPM = data[16];
                    GeneralFlags.Value = data[17];
                    ImpPerRevFL = data[18];
                    ImpPerRevFR = data[19];
                    ImpPerRevRL = data[20];
                    ImpPerRevRR = data[21];
                    WheelRolloutFL = Common.ToUInt16(data, 22);
                    WheelRolloutFR = Common.ToUInt16(data, 24);
                    WheelRolloutRL = Common.ToUInt16(data, 26);
                    WheelRolloutRR = Common.ToUInt16(data, 28);
                    RimSizeFL = data[30];
                    RimSizeFR = data[31];
                    RimSizeRL = data[32];
                    RimSizeRR = data[33];
                    TireProfileFL = data[34];
                    TireProfileFR = data[35];
                    TireProfileRL = data[36];
                    TireProfileRR = data[37];
                    TireWidthFL = data[38] * 5;
                    TireWidthFR = data[39] * 5;
                    TireWidthRL = data[40] * 5;
                    TireWidthRR = data[41] * 5;
                    MinimumSpeedDifference = data[42];
                    DeactivationSpeed = data[43] * 2;

                    WeldedDiffSpeedMargin = data[44];
                    PidPeriod = data[45];
                    PidDsetting = data[46];
                    PidIsetting = data[47];
                    PidILimit = data[48];
                    PidPsetting = data[49];
                }
            }

            /// <summary>
            /// Encodes at the same offsets the byte[] constructor reads. The scaled fields are
            /// divided with truncation, so 257 ms is stored as 25 and reads back as 250. The byte
            /// casts keep only the low 8 bits, so 300 is stored as 44.
            /// </summary>
            public byte[] GetData()
            {
                var data = new List<byte>();
                data.AddRange(Common.GetBytes((ushort)BasicRPMThreshold)); // 0,1
                data.AddRange(Common.GetBytes((ushort)LaunchControlRPM)); // 2,3
                data.AddRange(Common.GetBytes((ushort)FlatShiftRPM)); // 4,5
                data.AddRange(Common.GetBytes((ushort)AfterStartRPM)); // 6,7
                data.AddRange(Common.GetBytes((ushort)MinSlipThreshold)); // 8,9
                data.Add(0); // 10
                data.Add(0); // 11
                data.Add((byte)MinimumActivationSpeed); // 12
                data.Add((byte)(ClutchReleaseDelayTcs / 10)); // 13
                data.Add((byte)MaxTCSFuelCut); // 14
                data.Add((byte)MaxRPMFuelCut); // 15
                data.Add((byte)MinimumInjectionTimeForRPM); // 16
                data.Add((byte)GeneralFlags.Value); // 17
                data.Add((byte)ImpPerRevFL); // 18
                data.Add((byte)ImpPerRevFR); // 19
                data.Add((byte)ImpPerRevRL); // 20
                data.Add((byte)ImpPerRevRR); // 21
                data.AddRange(Common.GetBytes((ushort)WheelRolloutFL)); // 22,23
                data.AddRange(Common.GetBytes((ushort)WheelRolloutFR)); // 24,25
                data.AddRange(Common.GetBytes((ushort)WheelRolloutRL)); // 26,27
                data.AddRange(Common.GetBytes((ushort)WheelRolloutRR)); // 28,29
                data.Add((byte)RimSizeFL); // 30
                data.Add((byte)RimSizeFR); // 31
                data.Add((byte)RimSizeRL); // 32
                data.Add((byte)RimSizeRR); // 33
                data.Add((byte)TireProfileFL); // 34
                data.Add((byte)TireProfileFR); // 35
                data.Add((byte)TireProfileRL); // 36
                data.Add((byte)TireProfileRR); // 37
                data.Add((byte)(TireWidthFL / 5)); // 38
                data.Add((byte)(TireWidthFR / 5)); // 39
                data.Add((byte)(TireWidthRL / 5)); // 40
                data.Add((byte)(TireWidthRR / 5)); // 41
                data.Add((byte)MinimumSpeedDifference); // 42
                data.Add((byte)(DeactivationSpeed / 2)); // 43
                data.Add((byte)WeldedDiffSpeedMargin); // 44
                data.Add((byte)PidPeriod); // 45
                data.Add((byte)PidDsetting); // 46
                data.Add((byte)PidIsetting); // 47
                data.Add((byte)PidILimit); // 48
                data.Add((byte)PidPsetting); // 49
                // Exactly 50 bytes come before this, so 14 zeros pad the block to 64.
                data.AddRange(new byte[64 - data.Count]);
                return data.ToArray();
            }

            public int BasicRPMThreshold { get; set; }

            public int LaunchControlRPM { get; set; }

            public int FlatShiftRPM { get; set; }

            public int AfterStartRPM { get; set; }

            public int MinSlipThreshold { get; set; }
            
            public int MinimumActivationSpeed { get; set; }

            public int ClutchReleaseDelayTcs { get; set; }

            public int MaxTCSFuelCut { get; set; }

            public int MaxRPMFuelCut { get; set; }

            public int MinimumInjectionTimeForRPM { get; set; }

            public GeneralFlags GeneralFlags { get; set; }

            public int ImpPerRevFL { get; set; }

            public int ImpPerRevFR { get; set; }

            public int ImpPerRevRL { get; set; }

            public int ImpPerRevRR { get; set; }

            public int WheelRolloutFL { get; set; }

            public int WheelRolloutFR { get; set; }

            public int WheelRolloutRL { get; set; }

            public int WheelRolloutRR { get; set; }
            
            public int RimSizeFL { get; set; }
            
            public int RimSizeFR { get; set; }
            
            public int RimSizeRL { get; set; }
            
            public int RimSizeRR { get; set; }

            public int TireProfileFL { get; set; }

            public int TireProfileFR { get; set; }

            public int TireProfileRL { get; set; }
            
            public int TireProfileRR { get; set; }

            public int TireWidthFL { get; set; }

            public int TireWidthFR { get; set; }

            public int TireWidthRL { get; set; }

            public int TireWidthRR { get; set; }

            public int MinimumSpeedDifference { get; set; }

            public int DeactivationSpeed { get; set; }

            public int WeldedDiffSpeedMargin { get; set; }
            
            public int PidPeriod { get; set; }

            public int PidDsetting { get; set; }

            public int PidIsetting { get; set; }

            public int PidILimit { get; set; }

            public int PidPsetting { get; set; }
        }
        
        /// <summary>
        /// The field initializer has already made the six-slot array, so it can be filled here.
        /// XmlSerializer also needs this parameterless constructor.
        /// </summary>
        public Settings()
        {
            presets[0] = new Preset();
            presets[1] = new Preset();
            presets[2] = new Preset();
            presets[3] = new Preset();
            presets[4] = new Preset();
            presets[5] = new Preset();

            GlobalSett = new GlobalSettings();
        }

        /// <summary>
        /// Not part of the byte image. It travels only through XML.
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// Chains to this() so that a wrong-length input still leaves a complete default object.
        /// Global offsets 6–11 and 25–39 are skipped.
        /// </summary>
        public Settings(byte[] data) : this()
        {
            if (data.Length == ByteCount)
            {
                GlobalSett.RpmInputDivider = data[0];
                GlobalSett.ReferenceVoltage = data[1];
                GlobalSett.GlobalFlags.Value = data[2];
                GlobalSett.StagedInjection = data[3];
                GlobalSett.GlobalFlags2.Value = data[4];
                GlobalSett.GlobalFlags3.Value = data[5];

                GlobalSett.PowerCutCurve = data.Skip(12).Take(8).ToArray();
                GlobalSett.MaxIgnitionRetard = data[20];
                GlobalSett.WheelInputMapping = Common.ToUInt16(data, 21);
                GlobalSett.WheelSpeedFilter = data[23];
                GlobalSett.MaxFuelEnrichment = data[24];

                // Main settings - 6 presets
                for (int i = 0; i < 6; i++)
                {
                    // Preset i starts at 40 + 64·i. Preset 5 covers offsets 360–423, which ends at
                    // ByteCount − 1.
                    presets[i] = new Preset(data.Skip(40 + i * 64).Take(64).ToArray());
                }
            }
         }

        /// <summary>
        /// The inverse of the byte[] constructor. It produces ByteCount bytes only when
        /// PowerCutCurve has 8 bytes and Presets has six entries, because each preset adds 64
        /// bytes.
        /// </summary>
        public byte[] GetCurrentSettings()
        {
            var data = new List<byte>();

            data.Add((byte)(GlobalSett.RpmInputDivider));
            data.Add((byte)(GlobalSett.ReferenceVoltage));
            data.Add((byte)(GlobalSett.GlobalFlags.Value));
            data.Add((byte)GlobalSett.StagedInjection);
            data.Add((byte)(GlobalSett.GlobalFlags2.Value));
            data.Add((byte)(GlobalSett.GlobalFlags3.Value));
            // Five... six bytes have been written, so six zeros pad up to offset 12.
            data.AddRange(new byte[12 - data.Count]);

            data.AddRange(GlobalSett.PowerCutCurve);
            data.Add((byte)GlobalSett.MaxIgnitionRetard);
            data.AddRange(Common.GetBytes(GlobalSett.WheelInputMapping));
            data.Add((byte)GlobalSett.WheelSpeedFilter);
            data.Add((byte)GlobalSett.MaxFuelEnrichment);
            // With an 8-byte curve and a two-byte mapping, 25 bytes come first, so 15 zeros pad up
            // to the first preset at offset 40.
            while (data.Count < 40)
            {
                data.Add(0);
            }

            foreach (var pr in presets)
            {
                data.AddRange(pr.GetData());
            }

            return data.ToArray();
        }

        /// <summary>
        /// Creates the Autosave folder if it is missing. The file name has one-second resolution,
        /// so two saves in the same second share a name, and the later save overwrites the earlier
        /// one.
        /// </summary>
        public void AutoSave()
        {
            var autosavedir = Common.GetFullPath("Autosave");
            if (!Directory.Exists(autosavedir))
            {
                Directory.CreateDirectory(autosavedir);
            }

            string fileName = DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".xml";
            SaveSettings(this, Path.Combine(autosavedir, fileName));
        }

        /// <summary>
        /// File.Create truncates any existing file. Exceptions from the file system or the
        /// serializer reach the caller.
        /// </summary>
        public static void SaveSettings(Settings sett, string path)
        {
            var serializer = new XmlSerializer(typeof(Settings));
            using (var stream = File.Create(path))
            {
                serializer.Serialize(stream, sett);
            }
        }

        /// <summary>
        /// Exceptions from opening the file or parsing the XML reach the caller.
        /// </summary>
        public static Settings LoadSettings(string path)
        {
            var serializer = new XmlSerializer(typeof(Settings));
            using (var reader = File.Open(path, FileMode.Open))
            {
                return serializer.Deserialize(reader) as Settings;
            }
        }

        /// <summary>
        /// Same as LoadSettings, but reads the XML from a string.
        /// </summary>
        public static Settings InitializeSettings(string xml)
        {
            var serializer = new XmlSerializer(typeof(Settings));
            return serializer.Deserialize(new StringReader(xml)) as Settings;
        }

        private Preset[] presets = new Preset[6];

        /// <summary>
        /// The setter takes any array without checking its length. GetCurrentSettings writes 64
        /// bytes for each entry, and a null entry would stop it.
        /// </summary>
        public Preset[] Presets
        {
            get
            {
                return presets;
            }
            set
            {
                this.presets = value;
            }
        }

        public GlobalSettings GlobalSett
        {
            get;
            set;
        }
    }

}
