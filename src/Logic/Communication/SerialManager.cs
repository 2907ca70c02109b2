/*
 * Offers static device operations over one shared SerialCommunication, which Initialize creates on
 * first use. Request-reply operations send through WriteToPortSynchronous and check the reply's
 * length or echoed bytes. Log frames are requested at most once per 305 ticks and collected from
 * the received queue. Settings travel in retried chunks of up to 24 bytes; firmware goes through a
 * bootloader handshake, then unframed 128-byte packets that are each answered with 0x79.
 * Deinitialize drops the shared instance, so the next call creates a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Forms;

namespace TCSConfigurator.Logic.Communication
{
    public class SerialManager
    {
        /// <summary>
        /// Earliest tick at which GetLogFrame sends another request.
        /// </summary>
        static long nextFrameCommand = Common.TickCount;
        static SerialCommunication serial;


        const int nextFrameRequestDelay = 305;
        static int lastTransId = 0;

        /// <summary>
        /// Does nothing before the first device operation.
        /// </summary>
        internal static void ClearCommandQueue()
        {
            if (serial != null)
            {
                serial.ClearBuffers();
            }
        }

        /// <summary>
        /// Does not block: sends a request once the delay has passed, then drains the queue,
        /// discarding non-log-frame transmissions, and returns the first log frame found or null.
        /// </summary>
        public static LogFrame GetLogFrame()
        {
            Initialize();

            if (Common.TickCount > nextFrameCommand)
            {
                serial.WriteToPort(false /*throw exception on fail*/, (byte)CommandType.CommandGetLogFrame);
                nextFrameCommand = Common.TickCount + nextFrameRequestDelay;
                Common.DebugMsg("requesting frame");
            }

            while (serial.ReceivedTransmissions.Count > 0)
            {
                Transmission t;

                lock (serial.ReceivedTransmissions)
                {
                    t = serial.ReceivedTransmissions.Dequeue();
                }

                if (t != null && t.Command == CommandType.CommandGetLogFrame)
                {
                    Common.DebugMsg("Creating log frame with " + t.TransmissionId + " Queue length " + serial.ReceivedTransmissions.Count.ToString());
                    lastTransId = t.TransmissionId;
                    // The payload starts after the three header bytes, and byte 2 minus 2 excludes
                    // both trailing checksums; with length 10 this takes indices 3 to 10, leaving
                    // 11 and 12 as checksums.
                    return LogFrame.Create(t.ReceivedBytes.Skip(3).Take(t.ReceivedBytes[2] - 2).ToArray());
                }

                Common.DebugMsg("Log frame command unknown");
            }

            Common.DebugMsg("No log frames");
            return null;
        }

        public static LogFrame GetFakeLogFrame()
        {
            return new LogFrame();
        }

        /// <summary>
        /// Up to three attempts; an 8-byte reply carries a 32-bit value at index 3, between the
        /// header and the checksum. Returns 0 when every attempt fails.
        /// </summary>
        public static int GetVersion()
        {
            Initialize();
            int i = 3;
            Transmission t;

            while (i-- > 0)
            {
                t = serial.WriteToPortSynchronous((byte)CommandType.CommandGetDeviceId);

                if (t != null)
                {
                    if (t.ReceivedBytes.Length == 8)
                    {
                        return (int)Common.ToUInt32(t.ReceivedBytes, 3);
                    }
                }
            }

            return 0;
        }

        public static bool ResetPotCalibration()
        {
            Initialize();
            Transmission t = serial.WriteToPortSynchronous((byte)CommandType.CommandResetPotCal);

            if (t != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The wait for this round trip is at least 1500 ticks, and the previous ForcedDelay is
        /// restored afterward.
        /// </summary>
        private static bool InitializeSettings()
        {
            Initialize();
            int tmp = serial.ForcedDelay;
            serial.ForcedDelay = 1500;
            var res = serial.WriteToPortSynchronous((byte)CommandType.CommandGetVersion);
            serial.ForcedDelay = tmp;
            return res != null;
        }

        private static void Initialize()
        {
            if (serial == null)
            {
                serial = new SerialCommunication();
            }
        }

        /// <summary>
        /// Reads Settings.ByteCount bytes in chunks of up to 24, each addressed by a high-then-low
        /// start offset. A reply counts only at len + 6 bytes, with data from index 5. Returns null
        /// unless every byte arrived; Version comes from GetVersion.
        /// </summary>
        public static Settings ReadSettings()
        {
            Initialize();
            List<byte> settingsBytes = new List<byte>();
            int failCnt = 0;

            int settVersion = GetVersion();

            int n = 0;
            while (n < Settings.ByteCount)
            {
                // If ByteCount were 50, chunks would start at 0, 24 and 48 with lengths 24, 24 and
                // 2.
                int len = 24;

                if (n + len > Settings.ByteCount)
                {
                    len = Settings.ByteCount - n;
                }

                // ForcedDelay is still 100 after this method returns.
                serial.ForcedDelay = 100;

                Transmission t = serial.WriteToPortSynchronous((byte)CommandType.CommandReadSettings,
                    // start addr high byte, low byte, data length
                    (byte)(n >> 8), (byte)(n), (byte)(len));

                if (t != null && t.ReceivedBytes.Length == len + 6)
                {
                    settingsBytes.AddRange(t.ReceivedBytes.Skip(5).Take(len));
                    failCnt = 0;
                }
                else
                {
                    if (failCnt == 3)
                    {
                        failCnt = 0;
                        n += len;
                        break;
                    }

                    failCnt++;

                    // Cancels the n += len below so the same chunk is requested again; the fourth
                    // straight failure on a chunk breaks out and leaves the byte count short.
                    n -= len;
                }

                n += len;
            }

            if (settingsBytes.Count == Settings.ByteCount)
            {
                return new Settings(settingsBytes.ToArray()) { Version = settVersion };
            }

            return null;
        }

        public static bool ResetDevice()
        {
            Initialize();
            return serial.WriteToPortSynchronous((byte)CommandType.CommandResetDevice) != null;
        }

        /// <summary>
        /// Runs ten rounds of write, read back and compare, changing one preset value between
        /// rounds so each write carries different data.
        /// </summary>
        public static void TestReadWriteSettings(Settings sett)
        {
            Settings origSett = new Settings(sett.GetCurrentSettings());

            int tries = 10;
            int writeSuccessCount = 0;
            int readMatchCount = 0;

            while (tries-- > 0)
            {
                if (WriteSettings(origSett, 100))
                {
                    writeSuccessCount++;
                }

                var result = ReadSettings();

                if (result != null && result.GetCurrentSettings().SequenceEqual(origSett.GetCurrentSettings()))
                {
                    readMatchCount++;
                }

                origSett.Presets[0].AfterStartRPM += 1;
            }
        }

        /// <summary>
        /// Requires a size divisible by 128, the packet size WriteToMemory uses. Up to ten attempts
        /// close any open port, probe with CommandInitHello and send a fixed four-byte sequence
        /// unframed, each answered with 0x79, before uploading. The port is closed at the end, so
        /// normal use probes again.
        /// </summary>
        public static bool UpdateFirmware(byte[] firmwareBytes, Action<int, string> progressAction)
        {
            const byte response = 0x79;
            bool result = false;

            if (firmwareBytes.Length % 128 != 0)
            {
                progressAction(0, "Incorrect firmware");
                return false;
            }

            SerialCommunication comm = new SerialCommunication();

            byte crc = comm.GetCRC(firmwareBytes, firmwareBytes.Length);

            progressAction(0, "Initializing bootloader...");

            for (int i = 0; i < 10; i++)
            {
                if (serial != null)
                {
                    serial.Deinitialize();
                }
                else
                {
                    serial = new SerialCommunication();
                }

                if (serial.InitializeLastPort(CommandType.CommandInitHello)
                    && serial.WriteToPortDirect(response, 500, 1, 0xfe, 0xed, 0xde, 0xad))
                {
                    
                    progressAction(0, "Uploading firmware");
                    result = WriteToMemory(firmwareBytes, firmwareBytes.Length, timeout: 500,
                        progressAction: progressAction);
                    break;
                }
                else
                {
                    System.Threading.Thread.Sleep(200);
                }
            }

            serial.Deinitialize();

            return result;
        }

        /// <summary>
        /// Each chunk is sent as command, offset bytes and data, and the reply must echo the offset
        /// and data from index 3. The third straight failure on a chunk aborts. Success needs
        /// exactly Settings.ByteCount bytes written, followed by a GetVersion round trip;
        /// ForcedDelay returns to 0 either way.
        /// </summary>
        public static bool WriteSettings(Settings sett, int forceDelay)
        {
            Initialize();
            serial.ForcedDelay = forceDelay;

            int writtenBytes = 0;
            int failCnt = 0;

            var settingsBuff = sett.GetCurrentSettings();

            int i = 0;

            while (i < settingsBuff.Length)
            {
                int len = 24;

                if (i + len > Settings.ByteCount)
                {
                    len = Settings.ByteCount - i;
                }

                List<byte> writeBuff = new List<byte>();
                writeBuff.Add((byte)CommandType.CommandWriteSettings);
                writeBuff.AddRange(Common.GetBytes((ushort)i));
                byte[] buff = settingsBuff.Skip(i).Take(len).ToArray();
                writeBuff.AddRange(buff);

                var t = serial.WriteToPortSynchronous(writeBuff.ToArray());

                if (t != null)
                {
                    if (t.ReceivedBytes.Skip(3).Take(len + 2).ToArray().SequenceEqual(writeBuff.Skip(1).ToArray()))
                    {
                        writtenBytes += len;
                        serial.ReceivedTransmissions.Clear();
                        failCnt = 0;
                        i += len;
                    }
                    else
                    {
                        failCnt++;
                        if (failCnt == 3) break; // back and push the fail up
                    }
                }
                else
                {
                    failCnt++;
                    if (failCnt == 3) break; // back and push the fail up
                }
            }

            bool success = writtenBytes == Settings.ByteCount;

            if (success)
            {
                InitializeSettings();
            }

            serial.ForcedDelay = 0;

            return success;
        }

        /// <summary>
        /// Sends length bytes as unframed 128-byte packets, each answered with 0x79, then one byte
        /// of GetCRC over the whole buffer. length must be a multiple of 128 and no larger than
        /// dataBuffer. Progress is sentBytes * 100 / length, so 384 bytes report 33, 66 and 100.
        /// </summary>
        static bool WriteToMemory(byte[] dataBuffer, int length, int timeout, Action<int, string> progressAction)
        {
            const byte response = 0x79;
            bool result = true;

            int sentBytes = 0;
            int buffstart = 0;
            const int packet = 128;

            while (sentBytes < length)
            {
                byte[] send = new byte[packet];

                for (int i = 0; i < packet; i++)
                {
                    send[i] = dataBuffer[buffstart + i];
                }

                if (!serial.WriteToPortDirect(response, timeout, 1, send))
                {
                    result = false;
                    break; // out of tries break with false
                }

                sentBytes += packet;
                buffstart += packet;

                if (sentBytes == length)
                {
                    if (result)
                    {
                        var crc = serial.GetCRC(dataBuffer, dataBuffer.Length);
                        result &= serial.WriteToPortDirect(response, timeout, 1, crc);
                    }
                }

                progressAction(Math.Min((sentBytes * 100 / length), 100), string.Empty);
            }

            return result;
        }

        /// <summary>
        /// The next operation creates a fresh SerialCommunication and probes the ports again.
        /// </summary>
        internal static void Deinitialize()
        {
            if (serial != null)
            {
                serial.Deinitialize();
            }

            serial = null;
        }
    }
}
