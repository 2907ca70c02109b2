using System.IO;
using System.Linq;

namespace TCSConfigurator.Logic
{
    /// <summary>
    /// One log frame payload of the unit, big-endian:
    /// 0 TimeStamp (ms, 8 bits), 1-2 RPM, 3-10 wheel speeds FL, FR, RL, RR in 0.1 km/h,
    /// 11-12 injection time (us), 13 injectors in, 14 injectors out, 15 injectors cut,
    /// 16 total fuel cut (%), 17 ignition retard (deg), 18-19 current slip and 20-21 target slip
    /// in hundredths, 22 anti-slip active, 23 clutch pressed, 24-31 PID P, I, D and output as
    /// signed 16-bit, 32 ABS reference voltage in fiftieths of a volt, 33 preset.
    /// </summary>
    public class LogFrame
    {
        public const int PayloadLength = 34;

        public byte[] Payload { get; private set; }

        public int TimeStamp { get; set; }
        public int CurrentRPM { get; set; }
        public float WheelSpeedFL { get; set; }
        public float WheelSpeedFR { get; set; }
        public float WheelSpeedRL { get; set; }
        public float WheelSpeedRR { get; set; }
        public int InjectionTime { get; set; }
        public int InjectorsInput { get; set; }
        public int InjectorsOutput { get; set; }
        public int InjectorsCut { get; set; }
        public int TotalFuelCut { get; set; }
        public int IgnitionRetard { get; set; }
        public float CurrentSlip { get; set; }
        public float TargetSlip { get; set; }
        public int AntiSlipActive { get; set; }
        public int ClutchPressed { get; set; }
        public int PidPTerm { get; set; }
        public int PidITerm { get; set; }
        public int PidDTerm { get; set; }
        public int PidOutput { get; set; }
        public float ABSRefVoltage { get; set; }
        public int Preset { get; set; }

        /// <summary>
        /// Time in ms from the first frame of the log; Log sets it.
        /// </summary>
        public long RelativeTimeFrame { get; set; }
        public int LogFrameIndex { get; set; }
        public float Acceleration { get; set; }

        public LogFrame()
        {
            Payload = new byte[PayloadLength];
        }

        /// <summary>
        /// Returns null for a payload shorter than PayloadLength. The bytes are copied, so the
        /// caller may reuse its buffer.
        /// </summary>
        public static LogFrame Create(byte[] payload)
        {
            if (payload == null || payload.Length < PayloadLength)
                return null;

            var p = payload.Take(PayloadLength).ToArray();
            return new LogFrame
            {
                Payload = p,
                TimeStamp = p[0],
                CurrentRPM = Common.ToUInt16(p, 1),
                WheelSpeedFL = Common.ToUInt16(p, 3) / 10f,
                WheelSpeedFR = Common.ToUInt16(p, 5) / 10f,
                WheelSpeedRL = Common.ToUInt16(p, 7) / 10f,
                WheelSpeedRR = Common.ToUInt16(p, 9) / 10f,
                InjectionTime = Common.ToUInt16(p, 11),
                InjectorsInput = p[13],
                InjectorsOutput = p[14],
                InjectorsCut = p[15],
                TotalFuelCut = p[16],
                IgnitionRetard = p[17],
                CurrentSlip = Common.ToUInt16(p, 18) / 100f,
                TargetSlip = Common.ToUInt16(p, 20) / 100f,
                AntiSlipActive = p[22],
                ClutchPressed = p[23],
                PidPTerm = (short)Common.ToUInt16(p, 24),
                PidITerm = (short)Common.ToUInt16(p, 26),
                PidDTerm = (short)Common.ToUInt16(p, 28),
                PidOutput = (short)Common.ToUInt16(p, 30),
                ABSRefVoltage = p[32] / 50f,
                Preset = p[33]
            };
        }

        /// <summary>
        /// The payload length that a log file's Int32 header selects.
        /// </summary>
        public static int GetFrameLength(int header)
        {
            if (header != PayloadLength)
                throw new InvalidDataException("Not a log file: unknown frame length " + header);
            return PayloadLength;
        }

        private float MeanSpeed
        {
            get { return (WheelSpeedFL + WheelSpeedFR + WheelSpeedRL + WheelSpeedRR) / 4; }
        }

        /// <summary>
        /// m/s2 from the mean wheel speed: the mean over this frame and the two before it, less
        /// the oldest frame's, over the time from the oldest frame to this one.
        /// </summary>
        public void CalculateAcceleration(LogFrame oldest, LogFrame previous, LogFrame beforePrevious)
        {
            long time = RelativeTimeFrame - oldest.RelativeTimeFrame;
            if (time == 0)
            {
                Acceleration = 0;
                return;
            }

            float speed = (MeanSpeed + previous.MeanSpeed + beforePrevious.MeanSpeed) / 3;
            Acceleration = (speed - oldest.MeanSpeed) / 3.6f / (time / 1000f);
        }
    }
}
