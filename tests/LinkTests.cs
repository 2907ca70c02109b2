/*
 * Tests the serial link at two levels. SerialManagerV3 settings read, write and detach are driven
 * through environment variables. SerialCommunicationV3 framing is checked by feeding hand-built
 * frames through an in-memory port. Receive starts a link on a FeedPort, queues the bytes, waits
 * and copies what the receive thread accepted. Frame and LogFrame get their check bytes from
 * GetCRC on a separate instance that is never initialized, so each test controls which check is
 * right or wrong.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TCSConfigurator.Logic;
using TCSConfigurator.Logic.Communication;
using Xunit;

namespace TCSConfigurator.Tests
{
    public class LinkTests
    {
        [Theory]
        [InlineData(20261101)]
        [InlineData(20250101)]
        public void SettingsWrittenToUnitReadBack(int firmware)
        {
            // The read-back Version is expected to equal this variable, and the finally block
            // clears it so later tests don't see it.
            Environment.SetEnvironmentVariable("TCS_UNIT_FIRMWARE", firmware.ToString());
            try
            {
                var sett = Settings.InitializeSettings(Properties.Resources.settings);
                // Both inline values give 101 here: 20261101 % 200 and 20250101 % 200.
                sett.GlobalSett.ReferenceVoltage = firmware % 200;
                sett.Presets[5].TireWidthRL = 225;

                Assert.True(SerialManagerV3.WriteSettings(sett, 100));
                var read = SerialManagerV3.ReadSettings();

                Assert.Equal(firmware, read.Version);
                // GetCurrentSettings is compared whole, so any field lost in the round trip fails
                // the test, not only the two edited ones.
                Assert.Equal(sett.GetCurrentSettings(), read.GetCurrentSettings());
            }
            finally
            {
                Environment.SetEnvironmentVariable("TCS_UNIT_FIRMWARE", null);
            }
        }

        [Fact]
        public void DetachedUnitFailsReadAndWrite()
        {
            // With TCS_UNIT_DETACHED set, a read is expected to give null and a write false.
            Environment.SetEnvironmentVariable("TCS_UNIT_DETACHED", "1");
            try
            {
                Assert.Null(SerialManagerV3.ReadSettings());
                Assert.False(SerialManagerV3.WriteSettings(new Settings(), 100));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TCS_UNIT_DETACHED", null);
            }
        }

        /// <summary>
        /// Feeds the bytes given to it to SerialCommunicationV3's receive thread.
        /// </summary>
        class FeedPort : ISerialPortV3
        {
            /// <summary>
            /// Every access is locked because the test thread enqueues while the receive thread
            /// dequeues.
            /// </summary>
            public readonly Queue<byte> Incoming = new Queue<byte>();
            public bool IsOpen { get; private set; }
            public int BytesToRead { get { lock (Incoming) return Incoming.Count; } }
            public bool Open(string manufacturer, string description) { return IsOpen = true; }
            public void Close() { IsOpen = false; }
            public void ResetPort() { }
            public void SetBaud(uint baudRate) { }
            public int Write(byte[] buffer) { return buffer.Length; }
            /// <summary>
            /// Queue.Dequeue throws InvalidOperationException when the queue is empty.
            /// </summary>
            public int ReadByte(bool openPort = true) { lock (Incoming) return Incoming.Dequeue(); }

            /// <summary>
            /// Copies queued bytes until count is reached or the queue runs dry, and returns how
            /// many it copied, which can be zero.
            /// </summary>
            public int Read(byte[] buffer, int offset, int count)
            {
                lock (Incoming)
                {
                    int n = 0;
                    for (; n < count && Incoming.Count > 0; n++)
                        buffer[n] = Incoming.Dequeue();
                    return n;
                }
            }
        }

        static List<Transmission> Receive(params byte[] bytes)
        {
            var port = new FeedPort();
            using (var comm = new SerialCommunicationV3(port))
            {
                comm.Initialize();
                lock (port.Incoming)
                    foreach (var b in bytes)
                        port.Incoming.Enqueue(b);
                // Gives the receive thread time to parse; anything not handled within 300 ms is
                // missing from the result.
                Thread.Sleep(300);
                // Copied under the list's lock, so the snapshot is taken before the using block
                // disposes the link.
                lock (comm.ReceivedTransmissions)
                    return comm.ReceivedTransmissions.ToList();
            }
        }

        static readonly SerialCommunicationV3 crc = new SerialCommunicationV3(new FeedPort());

        /// <summary>
        /// The length byte counts the data plus the trailing CRC. For example, Frame(0x06, 1, 2, 3,
        /// 4) gives C1 06 05 01 02 03 04 and then the CRC of those seven bytes.
        /// </summary>
        static byte[] Frame(byte command, params byte[] data)
        {
            var frame = new List<byte> { 0xC1, command, (byte)(data.Length + 1) };
            frame.AddRange(data);
            frame.Add(crc.GetCRC(frame.ToArray(), frame.Count));
            return frame.ToArray();
        }

        /// <summary>
        /// Builds a log frame with two checks: a CRC over the bytes at even indices of header and
        /// payload, then a CRC over everything including that first check, so the length byte is
        /// payload + 2.
        /// </summary>
        static byte[] LogFrame(byte[] payload, bool goodEvenCrc)
        {
            var head = new byte[] { 0xC1, 0x08, (byte)(payload.Length + 2) }.Concat(payload).ToArray();
            var even = head.Where((b, i) => i % 2 == 0).ToArray();
            byte evenCrc = crc.GetCRC(even, even.Length);
            // A bad even check only flips its lowest bit, and the outer CRC is computed after
            // that, so only the inner check can reject the frame.
            var frame = head.Concat(new[] { (byte)(goodEvenCrc ? evenCrc : evenCrc ^ 1) }).ToArray();
            return frame.Concat(new[] { crc.GetCRC(frame, frame.Length) }).ToArray();
        }

        [Fact]
        public void FramingSkipsNoiseAndRefusesBadChecks()
        {
            var version = Frame(0x06, 1, 2, 3, 4);
            // The leading 0x00 and the stray C1 06 00 start must be dropped, leaving exactly the
            // valid frame.
            var received = Receive(new byte[] { 0x00, 0xC1, 0x06, 0x00 }.Concat(version).ToArray());
            Assert.Equal(version, Assert.Single(received).ReceivedBytes);

            var badCrc = (byte[])version.Clone();
            badCrc[badCrc.Length - 1] ^= 0xFF;
            Assert.Empty(Receive(badCrc));

            var payload = Enumerable.Range(0, 34).Select(i => (byte)i).ToArray();
            var log = Assert.Single(Receive(LogFrame(payload, true)));
            Assert.Equal(CommandType.CommandGetLogFrame, log.Command);
            Assert.Empty(Receive(LogFrame(payload, false)));

            // 252 payload bytes make the length byte 254, and a frame that long is still expected
            // to be accepted.
            var longest = Enumerable.Range(0, 252).Select(i => (byte)i).ToArray();
            Assert.Single(Receive(LogFrame(longest, true)));
        }

        [Fact]
        public void ReadMemoryReplyGivesSignedByte()
        {
            // 0xFD read as a signed byte is -3.
            Assert.Equal(-3, new Transmission(new byte[] { 0xC1, (byte)CommandType.CommandReadMemory, 0xFD }).SettingInt8);
        }

        [Fact]
        public void SerialPortThatCannotOpenThrows()
        {
            Assert.ThrowsAny<Exception>(() => new SafeSerialPort("/dev/no-such-port", 300000, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One).Open());
        }
    }
}
