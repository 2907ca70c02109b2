/*
 * Gives each plot channel a fixed integer id. Because every member has an explicit value,
 * reordering or adding members leaves existing ids unchanged.
 */
namespace TCSConfigurator.Logic
{
    /// <summary>
    /// The channelId numbers of PlotInner's channel table.
    /// </summary>
    public enum ChannelDataFormat
    {
        RPM = 0,
        WheelFL = 1,
        WheelFR = 2,
        WheelRL = 3,
        WheelRR = 4,
        TorqueReduction = 5,
        InjPulseWidth = 6,
        AntiSlipActive = 7,
        Injectors = 8,
        ClutchPressed = 9,
        MeasuredSlip = 10,
        ABSRefVoltage = 11,
        TargetSlip = 12,
        Time = 13,
        SyncPerSecond = 14,
        Injection = 15,
        Preset = 16,
        PidP = 17,
        PidI = 18,
        PidD = 19,
        PidOutput = 20,
        InjectorsCut = 21,
        /// <summary>
        /// Value 22 is unused: ids run 0 to 21, then 23 and 24, so the enum is not a contiguous
        /// 0..N range.
        /// </summary>
        IgnRetard = 23,
        Acc = 24
    }
}
