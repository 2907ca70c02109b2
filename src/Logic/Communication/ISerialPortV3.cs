/*
 * Puts the serial link behind an interface, so SerialCommunicationV3 depends only on these members
 * and not on a concrete port class.
 */
namespace TCSConfigurator.Logic.Communication
{
    /// <summary>
    /// The byte link that SerialCommunicationV3 talks through.
    /// </summary>
    public interface ISerialPortV3
    {
        bool IsOpen { get; }

        int BytesToRead { get; }

        /// <summary>
        /// Picks the device by manufacturer and description strings rather than by a port name.
        /// </summary>
        bool Open(string manufacturer, string description);

        void Close();

        void ResetPort();

        void SetBaud(uint baudRate);

        int Write(byte[] buffer);

        int Read(byte[] buffer, int offset, int count);

        int ReadByte(bool openPort = true);
    }
}
