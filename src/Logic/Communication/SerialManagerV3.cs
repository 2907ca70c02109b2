/*
 * Serves as the static entry point for device requests. All requests go through one shared
 * SerialCommunicationV3, created on first use and serialized by lockObj. Most operations send a
 * command with WriteToPortSynchronous and check the reply's length and fields, while log frames
 * are requested at a limited rate and picked from the receive queue. Settings move in 24-byte
 * chunks, either by address or, for firmware at or above SettingsProtocolV2Version, by chunk
 * index, ending in a CRC check over the whole block. Firmware updates talk to the bootloader
 * through raw acknowledged writes, and this class keeps its own CRC table built the same way as
 * the connection's.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace TCSConfigurator.Logic.Communication
{
    public class SerialManagerV3
    {
        /// <summary>
        /// Shared connection; null until Initialize, UseCommunication or UpdateFirmware creates
        /// one.
        /// </summary>
        static SerialCommunicationV3 commV3;
        static object lockObj = new object();
        /// <summary>
        /// Earliest tick at which GetLogFrame may send its next request.
        /// </summary>
        static long nextFrameCommand = Common.TickCount;
        /// <summary>
        /// Minimum gap in ms between log frame requests.
        /// </summary>
        const int nextFrameRequestDelay = 305;
        static int lastTransId = 0;
        /// <summary>
        /// Firmware versions at or above this value use the chunk-index settings protocol.
        /// </summary>
        const int SettingsProtocolV2Version = 20261014;
        const int SettingsChunkSize = 24;
        /// <summary>
        /// 18 chunks of 24 bytes cover up to 432 settings bytes in the indexed protocol.
        /// </summary>
        const int SettingsChunkCount = 18;
        const int SettingsMaxRetries = 3;
        /// <summary>
        /// Windows timer resolution in ms requested while settings are transferred.
        /// </summary>
        const uint FineTimerResolutionMs = 1;
        const byte crcPolynomial = 0x91;

        [DllImport("winmm.dll", EntryPoint = "timeBeginPeriod")]
        private static extern uint timeBeginPeriod(uint period);

        [DllImport("winmm.dll", EntryPoint = "timeEndPeriod")]
        private static extern uint timeEndPeriod(uint period);

        /// <summary>
        /// Wraps a settings transfer in timeBeginPeriod/timeEndPeriod, so the many 1 ms sleeps in
        /// the polling loops stay close to 1 ms. The period is ended only if it was granted (a zero
        /// result), and the finally block ends it even when the operation throws.
        /// </summary>
        private static T WithFineTimer<T>(Func<T> operation)
        {
            bool timerEnabled = timeBeginPeriod(FineTimerResolutionMs) == 0;
            try
            {
                return operation();
            }
            finally
            {
                if (timerEnabled)
                    timeEndPeriod(FineTimerResolutionMs);
            }
        }

        /// <summary>
        /// Does nothing before a connection exists.
        /// </summary>
        internal static void ClearCommandQueue()
        {
            if (commV3 != null)
                commV3.ClearBuffers();
        }
        /// <summary>
        /// Polls without waiting. It sends a request at most every 305 ms, without throwing if the
        /// port cannot open, then drains the receive queue and discards frames of other commands.
        /// It returns the first log frame found, and frames after it stay queued for the next call.
        /// Null means no log frame was waiting.
        /// </summary>
        public static LogFrame GetLogFrame()
        {
            lock (lockObj)
            {
                Initialize();
                if (Common.TickCount > nextFrameCommand)
                {
                    commV3.WriteToPort(false, (byte)CommandType.CommandGetLogFrame);
                    nextFrameCommand = Common.TickCount + nextFrameRequestDelay;
                    Common.DebugMsg("requesting frame");
                }
                while (commV3.ReceivedTransmissions.Count > 0)
                {
                    Transmission transmission;
                    lock (commV3.ReceivedTransmissions)
                    {
                        transmission = commV3.ReceivedTransmissions.Dequeue();
                    }
                    if (transmission != null && transmission.Command == CommandType.CommandGetLogFrame)
                    {
                        Common.DebugMsg("Creating log frame with " + transmission.TransmissionId + " Queue length " +
                                        commV3.ReceivedTransmissions.Count);
                        lastTransId = transmission.TransmissionId;
                        // The payload is L - 2 bytes after the 3-byte header, leaving out the
                        // even-index CRC and the frame CRC. Example: L = 10 gives bytes 3 to 10 of
                        // a 13-byte frame.
                        return LogFrame.Create(transmission.ReceivedBytes.Skip(3).Take(transmission.ReceivedBytes[2]-2).ToArray());
                    }
                    else
                        Common.DebugMsg("Log frame command unknown");                    
                }
            }
            Common.DebugMsg("No log frames");
            return null;
        }

        /// <summary>
        /// Makes up to three requests. A valid reply is 8 bytes: 3 header bytes, a 32-bit value at
        /// indices 3 to 6, then the CRC. Zero means no valid reply. Callers that already hold
        /// lockObj can call this because lock is reentrant on the same thread.
        /// </summary>
        public static int GetVersion()
        {
            lock (lockObj)
            {
                Initialize();
                var tries = 3;
                while (tries-- > 0)
                {
                    var response = commV3.WriteToPortSynchronous((byte)CommandType.CommandGetDeviceId);
                    if (response != null && response.ReceivedBytes.Length == 8)
                        return (int)Common.ToUInt32(response.ReceivedBytes, 3);
                }
            }
            return 0;
        }

        /// <summary>
        /// Sends CommandGetVersion with a 1500 ms gate and restores ForcedDelay afterwards. It
        /// reports only whether any frame came back.
        /// </summary>
        private static bool InitializeSettings()
        {
            lock (lockObj)
            {
                Initialize();
                var oldDelay = commV3.ForcedDelay;
                commV3.ForcedDelay = 1500;
                bool initialized = commV3.WriteToPortSynchronous((byte)CommandType.CommandGetVersion) != null;
                commV3.ForcedDelay = oldDelay;
                return initialized;
            }
        }

        /// <summary>
        /// Replaces the shared connection without closing the previous one, and builds the CRC
        /// table that GetCRC relies on.
        /// </summary>
        internal static void UseCommunication(SerialCommunicationV3 communication)
        {
            lock (lockObj)
            {
                commV3 = communication;
                CreateCRCTable();
            }
        }

        /// <summary>
        /// Every caller holds lockObj. The CRC table is built only when the connection is created
        /// here. A failed open is not reported by this method; the following synchronous write then
        /// throws.
        /// </summary>
        private static void Initialize()
        {
            if (commV3 == null)
            {
                commV3 = new SerialCommunicationV3();
                CreateCRCTable();
            }
            commV3.Initialize();
        }

        public static Settings ReadSettings()
        {
            return WithFineTimer(ReadSettingsCore);
        }

        private static Settings ReadSettingsCore()
        {
            lock (lockObj)
            {
                Initialize();
                var response = new List<byte>();
                int retries = 0;

                // The version reply decides which protocol is used; zero or less means the device
                // did not answer, and nothing is read.
                int firmwareVersion = GetVersion();
                if (firmwareVersion <= 0)
                    return null;

                if (firmwareVersion >= SettingsProtocolV2Version)
                {
                    var data = ReadSettingsV2();
                    return data != null ? new Settings(data) { Version = firmwareVersion } : null;
                }

                // Address-based read: each request carries the start address as high and low byte
                // plus the chunk size. A good reply is chunk + 6 bytes, with data starting at
                // index 5. A failed chunk is retried by stepping i back before the shared
                // increment, and the fourth consecutive failure stops the loop, which leaves
                // response short so null is returned.
                for (int i = 0; i < Settings.ByteCount;)
                {
                    var chunkPerTransm = Math.Min(Settings.ByteCount - i, SettingsChunkSize);
                    commV3.ForcedDelay = 100;
                    var transmission = commV3.WriteToPortSynchronous(new byte[] { (byte)CommandType.CommandReadSettings, (byte)(i >> 8), (byte)i, (byte)chunkPerTransm });
                    if (transmission != null && transmission.ReceivedBytes.Length == chunkPerTransm + 6)
                    {
                        response.AddRange(transmission.ReceivedBytes.Skip(5).Take(chunkPerTransm));
                        retries = 0;
                    }
                    else
                    {
                        if (retries == SettingsMaxRetries)
                        {
                            retries = 0;
                            i += chunkPerTransm;
                            break;
                        }
                        else
                        {
                            retries++;
                            i -= chunkPerTransm;
                        }
                    }
                    i += chunkPerTransm;
                }

                // Only a complete block counts; any missing chunk gives null.
                if (response.Count == Settings.ByteCount)
                    return new Settings(response.ToArray()) { Version = firmwareVersion };
                return null;
            }
        }

        public static bool ResetDevice()
        {
            lock (lockObj)
            {
                Initialize();
                // True if any frame arrives before the gate times out.
                return commV3.WriteToPortSynchronous((byte)CommandType.CommandResetDevice) != null;
            }
        }

        public static int CheckAbsRefVoltage()
        {
            lock (lockObj)
            {
                Initialize();
                // Returns 1 if any frame arrives within the gate after sending command byte 0x0B,
                // else 0.
                if (commV3.WriteToPortSynchronous(0x0B) != null)//Settings flag in one transmission
                    return 1;
                return 0;
            }
        }

        /// <summary>
        /// For internal testing. Writes and retrieves new settings 100 times in loop.
        /// </summary>
        /// <param name="sett">Input settings</param>
        public static void TestReadWriteSettings(Settings sett)
        {
            // Writes a copy with a 100 ms forced delay, then reads back 100 times and breaks into
            // the debugger on any mismatch; failed reads returning null are not treated as
            // mismatches. The nested calls take lockObj again on the same thread.
            lock (lockObj)
            {
                Settings tmpSett = new Settings(sett.GetCurrentSettings());
                WriteSettings(tmpSett, 100);
                int waitCount = 100;
                while (waitCount-- > 0)
                {
                    var retSett = ReadSettings();
                    if (retSett != null && retSett.GetCurrentSettings().SequenceEqual(tmpSett.GetCurrentSettings()) == false)
                        System.Diagnostics.Debugger.Break();
                }
            }
        }

        /// <summary>
        /// Writes the input settings to the TCS.
        /// </summary>
        /// <param name="sett">Settings that needs to be written in the TCS.</param>
        /// <param name="forceDelay">After each chunk of settings is written to TCS, wait for this many ms (in addition to the base delay)</param>
        /// <returns>true if successful.</returns>
        public static bool WriteSettings(Settings sett, int forceDelay)
        {
            return WithFineTimer(() => WriteSettingsCore(sett, forceDelay));
        }

        /// <summary>
        /// forceDelay also applies to the version query. Every exit path sets ForcedDelay to 0
        /// rather than back to its earlier value.
        /// </summary>
        private static bool WriteSettingsCore(Settings sett, int forceDelay)
        {
            lock (lockObj)
            {
                Initialize();
                commV3.ForcedDelay = forceDelay;

                int firmwareVersion = GetVersion();
                if (firmwareVersion <= 0)
                {
                    commV3.ForcedDelay = 0;
                    return false;
                }

                if (firmwareVersion >= SettingsProtocolV2Version)
                {
                    bool writeSuccess = WriteSettingsV2(sett.GetCurrentSettings());
                    commV3.ForcedDelay = 0;
                    return writeSuccess;
                }

                int writtenBytes = 0;
                int sendTries = 0;

                var data = sett.GetCurrentSettings();

                // Each request is the command, the 2-byte address from Common.GetBytes and up to
                // 24 data bytes. A chunk counts as written when the reply, from index 3 on,
                // repeats the address and data exactly; the receive queue is then cleared. Three
                // consecutive failures on one chunk stop the loop.
                for (int i = 0; i < data.Length;)
                {
                    var chunkPerTransm = Math.Min(Settings.ByteCount - i, SettingsChunkSize);  //Number of bytes per write transmission

                    var transactionBytes = new List<byte>();
                    transactionBytes.Add((byte)CommandType.CommandWriteSettings); //1 byte; Command
                    transactionBytes.AddRange(Common.GetBytes((UInt16)(i))); //2 bytes; (uint16) Data 1:0 - Data address from which settings needs to be written.
                    transactionBytes.AddRange(data.Skip(i).Take(chunkPerTransm));//up to 24 bytes; Data 2 to n - Settings
                    var transmission = commV3.WriteToPortSynchronous(transactionBytes.ToArray());

                    if (transmission != null && transmission.ReceivedBytes.Skip(3).Take(chunkPerTransm + 2).ToArray().SequenceEqual(transactionBytes.Skip(1).ToArray()))
                    {
                        writtenBytes += chunkPerTransm;
                        commV3.ReceivedTransmissions.Clear();
                        sendTries = 0;
                        i += chunkPerTransm;
                    }
                    else
                    {
                        sendTries++;
                        if (sendTries == SettingsMaxRetries)
                            break;
                    }
                }
                // Success requires all Settings.ByteCount bytes acknowledged, and is followed by a
                // version request with a 1500 ms gate.
                var returnFlag = writtenBytes == Settings.ByteCount;
                if (returnFlag)
                    InitializeSettings();
                commV3.ForcedDelay = 0;
                return returnFlag;
            }
        }

        /// <summary>
        /// Closes the port but keeps the connection object for reuse.
        /// </summary>
        internal static void Deinitialize()
        {
            if (commV3 != null)
                commV3.Deinitialize();
        }

        /// <summary>
        /// Reads every chunk by index, then asks the device for its settings CRC and compares it
        /// with GetCRC over the assembled bytes. A chunk reply must carry the same command and echo
        /// the chunk index at index 3, with data from index 4 and a total length of chunkLength +
        /// 5. Each chunk gets up to three requests. A chunk that still fails, or a CRC mismatch,
        /// restarts the read from chunk 0, for at most three passes before returning null.
        /// </summary>
        private static byte[] ReadSettingsV2()
        {
            for (int attempt = 0; attempt < SettingsMaxRetries; attempt++)
            {
                // A fresh array on every pass, so no bytes from a failed pass remain.
                var data = new byte[Settings.ByteCount];
                bool success = true;

                for (int chunkIndex = 0; chunkIndex < SettingsChunkCount && success; chunkIndex++)
                {
                    int offset = chunkIndex * SettingsChunkSize;
                    int chunkLength = Math.Min(SettingsChunkSize, Settings.ByteCount - offset);
                    bool chunkReceived = false;

                    for (int retry = 0; retry < SettingsMaxRetries && !chunkReceived; retry++)
                    {
                        commV3.ForcedDelay = 100;
                        var transmission = commV3.WriteToPortSynchronous(new byte[] { (byte)CommandType.CommandReadSettingsChunk, (byte)chunkIndex });
                        if (transmission != null &&
                            transmission.ReceivedBytes != null &&
                            transmission.Command == CommandType.CommandReadSettingsChunk &&
                            transmission.ReceivedBytes.Length == chunkLength + 5 &&
                            transmission.ReceivedBytes[3] == (byte)chunkIndex)
                        {
                            Array.Copy(transmission.ReceivedBytes, 4, data, offset, chunkLength);
                            chunkReceived = true;
                        }
                    }

                    success = chunkReceived;
                }

                if (!success)
                    continue;

                commV3.ForcedDelay = 100;
                var checksumTransmission = commV3.WriteToPortSynchronous((byte)CommandType.CommandGetSettingsChecksum);
                if (checksumTransmission != null &&
                    checksumTransmission.ReceivedBytes != null &&
                    checksumTransmission.Command == CommandType.CommandGetSettingsChecksum &&
                    checksumTransmission.ReceivedBytes.Length == 5 &&
                    checksumTransmission.ReceivedBytes[3] == GetCRC(data, data.Length))
                {
                    return data;
                }
            }

            return null;
        }

        /// <summary>
        /// Sends each chunk as command, chunk index and data, up to three times, until a 5-byte
        /// reply echoes the index; any chunk that still fails aborts with false. The commit request
        /// carries GetCRC of the whole block and a 1500 ms gate, and succeeds only if the status
        /// byte at index 3 is 0. ForcedDelay is restored in finally on every path.
        /// </summary>
        private static bool WriteSettingsV2(byte[] data)
        {
            int previousDelay = commV3.ForcedDelay;
            try
            {
                for (int chunkIndex = 0; chunkIndex < SettingsChunkCount; chunkIndex++)
                {
                    int offset = chunkIndex * SettingsChunkSize;
                    int chunkLength = Math.Min(SettingsChunkSize, data.Length - offset);
                    var transaction = new List<byte> { (byte)CommandType.CommandWriteSettingsChunk, (byte)chunkIndex };
                    transaction.AddRange(data.Skip(offset).Take(chunkLength));
                    bool chunkCommitted = false;

                    for (int retry = 0; retry < SettingsMaxRetries && !chunkCommitted; retry++)
                    {
                        commV3.ForcedDelay = 100;
                        var transmission = commV3.WriteToPortSynchronous(transaction.ToArray());
                        chunkCommitted = transmission != null &&
                                         transmission.ReceivedBytes != null &&
                                         transmission.Command == CommandType.CommandWriteSettingsChunk &&
                                         transmission.ReceivedBytes.Length == 5 &&
                                         transmission.ReceivedBytes[3] == (byte)chunkIndex;
                    }

                    if (!chunkCommitted)
                        return false;
                }

                commV3.ForcedDelay = 1500;
                byte checksum = GetCRC(data, data.Length);
                var commitTransmission = commV3.WriteToPortSynchronous((byte)CommandType.CommandCommitSettingsWrite, checksum);
                return commitTransmission != null &&
                       commitTransmission.ReceivedBytes != null &&
                       commitTransmission.Command == CommandType.CommandCommitSettingsWrite &&
                       commitTransmission.ReceivedBytes.Length == 5 &&
                       commitTransmission.ReceivedBytes[3] == 0;
            }
            finally
            {
                commV3.ForcedDelay = previousDelay;
            }
        }

        /// <summary>
        /// The image must be a whole number of 128-byte packets, because WriteToMemoryFirmware
        /// sends exactly 128 bytes per step. Each of up to ten attempts reopens the port, then
        /// sends a raw hello frame and a 4-byte key, each needing ack 0x79 within 500 ms. The first
        /// attempt that passes both uploads the image and ends the loop, and each failed attempt is
        /// followed by a 200 ms pause. The port is closed after the loop, and lockObj is not taken
        /// here.
        /// </summary>
        public static bool UpdateFirmware(byte[] firmwareBytes, Action<int, string> progressAction)
        {
            bool programmingSuccess = false;

            if ((firmwareBytes.Length % 128) != 0)
            {
                progressAction(0, "Incorrect firmware");
                return false;
            }

            progressAction(0, "Initializing bootloader...");
            for (int i = 0; i < 10; i++)
            {
                if (commV3 != null)
                    commV3.Deinitialize();
                else
                    UseCommunication(new SerialCommunicationV3());

                if (commV3.Initialize() == true)
                {
                    var bootloaderRequest = new byte[] { SerialCommunicationV3.InitByte, (byte)CommandType.CommandInitHello, 0 };
                    var bootloaderKey = new byte[] { 0xFE, 0xED, 0xDE, 0xAD };
                    if (commV3.WriteToPortDirect(false, 0x79, 500, 1, bootloaderRequest) == true && commV3.WriteToPortDirect(false, 0x79, 500, 1, bootloaderKey) == true)
                    {
                        progressAction(0, "Uploading firmware");
                        programmingSuccess = WriteToMemoryFirmware(firmwareBytes, firmwareBytes.Length, 500, progressAction);
                        break;
                    }
                }
                Thread.Sleep(200);
            }

            commV3.Deinitialize();
            return programmingSuccess;
        }

        /// <summary>
        /// Sends the image as raw 128-byte packets, one try each, and each must be acknowledged
        /// within timeout ms; the first missing ack returns false. After the last packet, one CRC
        /// byte over the whole image, computed with the connection's own table, must also be
        /// acknowledged. An empty image sends nothing and returns true.
        /// </summary>
        static bool WriteToMemoryFirmware(byte[] dataBuffer, int length, int timeout, Action<int, string> progressAction)
        {
            byte ack = 0x79;

            bool bReturnValue = true;
            int offset = 0;

            int totalBytesToWrite = 0;
            int bytesPerPacket = 128;
            while (totalBytesToWrite < length)
            {
                byte[] dataOut = new byte[bytesPerPacket];
                for (int i = 0; i < bytesPerPacket; i++)
                {
                    dataOut[i] = dataBuffer[offset + i];
                }

                if (commV3.WriteToPortDirect(false, ack, timeout, 1, dataOut) != true)
                {
                    return false;
                }

                totalBytesToWrite += bytesPerPacket;
                offset += bytesPerPacket;

                if (totalBytesToWrite == length)
                {
                    //crc hex file
                    if (bReturnValue == true)
                    {
                        var crc = commV3.GetCRC(dataBuffer, dataBuffer.Length);
                        bReturnValue &= commV3.WriteToPortDirect(false, ack, timeout, 1, crc);
                    }
                }

                // Progress is bytes sent times 100 divided by the image size, using integer
                // division: 128 of 1024 bytes reports 12.
                progressAction(Math.Min(((totalBytesToWrite * 100) / length), 100), String.Empty);
            }
            return bReturnValue;
        }

        /// <summary>
        /// Builds the table the same way as SerialCommunicationV3.CreateCRCTable; rebuilding it
        /// yields identical contents.
        /// </summary>
        static void CreateCRCTable()
        {
            for (int i = 0; i < 256; ++i)
            {
                byte temp;
                byte a = (byte)i;
                for (temp = 0; temp < 8; ++temp)
                {
                    if (((a & 0x01) == 0x01))
                    {
                        a = (byte)(a ^ crcPolynomial);
                    }
                    a = (byte)(a >> 1);
                }
                CrcTable[i] = a;
            }
        }

        /// <summary>
        /// Computes the CRC of the given bytes.
        /// </summary>
        private static byte GetCRC(byte[] arr, int length)
        {
            // Depends on CrcTable having been built by Initialize or UseCommunication;
            // ReadSettingsV2 and WriteSettingsV2 run only after Initialize.
            int i;
            byte crc = 0x00;
            for (i = 0; i < length; ++i)
            {
                crc = (byte)(crc ^ arr[i]);
                crc = CrcTable[crc];
            }

            return crc;
        }
        /// <summary>
        /// Filled by CreateCRCTable rather than at type initialization.
        /// </summary>
        static byte[] CrcTable = new byte[256];
    }
}
