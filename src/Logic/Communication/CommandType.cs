/*
 * Names the command codes exchanged with the unit. The enum is byte-sized, so a value casts
 * directly into a frame byte.
 */
namespace TCSConfigurator.Logic.Communication
{
    /// <summary>
    /// The command byte at [1] of every frame.
    /// </summary>
    public enum CommandType : byte
    {
        CommandHello = 0x01,
        CommandReadSettings = 0x02,
        CommandWriteSettings = 0x03,
        CommandResetPotCal = 0x04,
        CommandGetVersion = 0x05,
        CommandGetDeviceId = 0x06,
        CommandResetDevice = 0x07,
        CommandGetLogFrame = 0x08,
        CommandReadMemory = 0x09,
        /// <summary>
        /// Codes are hex, so the 0x10 after 0x09 is decimal 16. That leaves 0x0A to 0x0F
        /// unassigned.
        /// </summary>
        CommandReadSettingsChunk = 0x10,
        CommandWriteSettingsChunk = 0x11,
        CommandGetSettingsChecksum = 0x12,
        CommandCommitSettingsWrite = 0x13,
        CommandInitHello = 0xAA,
        CommandError = 0xFF
    }
}
