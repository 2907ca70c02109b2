/*
 * Carries framed commands between the application and a device over a serial port. Each frame
 * starts with byte 192, then a command byte and a length byte. WriteToPort builds outgoing frames.
 * A background thread polls the port into rxBuffer and runs VerifyTransmission to align and check
 * a frame, then InterpretTransmission cuts it out, queues it and raises TransmissionReceived. A
 * send pushes nextAllowedSend forward and each received frame pulls it back, and
 * WriteToPortSynchronous waits on that; WriteToPortDirect skips framing and pauses the thread
 * through receiveDirect.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace TCSConfigurator.Logic.Communication
{
    public class SerialCommunication : IDisposable
    {
        /// <summary>
        /// Minimum reply wait after a send, in Common.TickCount units; WriteToPort waits for the
        /// larger of this and sendTimeout.
        /// </summary>
        public int ForcedDelay = 0;
        private long lastReceivedTransmissionTimeStamp;
        private long lastSentTransmissionTimeStamp;
        /// <summary>
        /// Raw received bytes awaiting framing; also the lock shared by the receive thread,
        /// WriteToPortDirect and ClearBuffers.
        /// </summary>
        private LinkedList<byte> rxBuffer;
        /// <summary>
        /// Tick value before which AllowSend is false; WriteToPort moves it forward and a received
        /// frame pulls it back to now.
        /// </summary>
        private long nextAllowedSend;
        /// <summary>
        /// Frame most recently cut from rxBuffer; WriteToPortSynchronous clears it before sending
        /// and returns whatever is here once the wait ends.
        /// </summary>
        private Transmission LastReceivedTransmission;
        /// <summary>
        /// Filled by the receive thread, so enqueue and dequeue under its lock; 4096 is only the
        /// initial capacity.
        /// </summary>
        public Queue<Transmission> ReceivedTransmissions;
        private SafeSerialPort SerialPort { get; set; }

        public event TransmissionEvent TransmissionReceived;

        private readonly bool dumpDebug = true;
        /// <summary>
        /// InitializePort tries each port at every rate listed here.
        /// </summary>
        private readonly int[] baudRates = new[] { 300000 };

        private List<int> writeToReadDelay = new List<int>();


        private readonly byte initByte = 192;
        private readonly int sendTimeout = 300;

        /// <summary>
        /// Scratch space for port reads; the receive thread reads at most 10 bytes into it per
        /// call.
        /// </summary>
        byte[] readBuffer = new byte[128];

        byte[] CrcTable = new byte[256];

        private Thread serialThread;
        private bool closing = false;
        /// <summary>
        /// While true the receive thread leaves the port alone so WriteToPortDirect can read the
        /// reply byte itself.
        /// </summary>
        private bool receiveDirect = false;

        /// <summary>
        /// The receive thread starts here and idles until InitializePort assigns SerialPort; as a
        /// background thread it does not keep the process alive.
        /// </summary>
        public SerialCommunication()
        {
            ReceivedTransmissions = new Queue<Transmission>(4096);

            CreateCRCTable();

            rxBuffer = new LinkedList<byte>();

            serialThread = new Thread(DataReceiveThread);
            serialThread.Name = "RS232 receive thread";
            serialThread.IsBackground = true;
            serialThread.Start();
        }

        /// <summary>
        /// Setting closing ends the receive thread's loop.
        /// </summary>
        ~SerialCommunication()
        {
            closing = true;
            Deinitialize();
        }

        /// <summary>
        /// With cmd[2] = 22 both checksums cover the first 23 bytes; the even variant reads only
        /// indices 0, 2, ..., 22.
        /// </summary>
        public void TestCRC()
        {
            byte[] cmd = new byte[32];
            cmd[0] = 192;
            cmd[1] = 8;
            cmd[2] = 22;
            cmd[3] = 72;
            cmd[6] = (byte)'E';
            cmd[18] = 192;
            cmd[19] = 8;
            cmd[20] = 1;
            cmd[21] = 72;
            cmd[23] = GetCRCEven(cmd.Take(cmd[2] + 1).ToArray(), cmd[2] + 1);
            cmd[24] = GetCRC(cmd.Take(cmd[2] + 1).ToArray(), cmd[2] + 1);
        }
        
        
        /// <summary>
        /// Polls about every millisecond: bytes move from the port into rxBuffer under its lock,
        /// then every complete, valid frame at the head is removed before the next poll. Exceptions
        /// are swallowed so the loop keeps running.
        /// </summary>
        private void DataReceiveThread()
        {
            while (!closing)
            {
                if ((SerialPort != null) && (!receiveDirect))
                {
                    try
                    {
                        Thread.Sleep(1);

                        // Leftover bytes in rxBuffer also pass this check, so a partial frame is
                        // checked again on the next pass.
                        if ((SerialPort.BytesToRead == 0) && rxBuffer.Count == 0)
                        {
                            Thread.Sleep(1);
                            continue;
                        }

                        lastReceivedTransmissionTimeStamp = Common.TickCount;

                        lock (rxBuffer)
                        {
                            while (SerialPort.BytesToRead > 0)
                            {
                                int len = SerialPort.Read(readBuffer, 0, 10);
                                for (int n = 0; n < len; n++)
                                {
                                    rxBuffer.AddLast(readBuffer[n]);
                                }
                            }
                        }

                        // VerifyTransmission leaves a checked frame at the head of rxBuffer and
                        // InterpretTransmission removes it; looping drains several frames that
                        // arrived together.
                        while (VerifyTransmission())
                        {
                            InterpretTransmission();
                        }
                    }
                    catch (Exception exc)
                    {
                        ;
                    }
                }
                else
                {
                    Thread.Sleep(1);
                }
            }
        }


        /// <summary>
        /// The setter ignores the assigned value and sets nextAllowedSend to now, so assigning true
        /// ends any wait in WriteToPortSynchronous.
        /// </summary>
        public bool AllowSend
        {
            get
            {
                return Common.TickCount >= (nextAllowedSend);
            }
            private set
            {
                nextAllowedSend = Common.TickCount;
            }
        }

        /// <summary>
        /// Returns true at once when a port is already open, without sending initCommand.
        /// </summary>
        public bool InitializeLastPort(CommandType initCommand = CommandType.CommandHello)
        {
            return InitializePort(initCommand);
        }

        /// <summary>
        /// SerialPort ends up null even if Close or Dispose throws, so the next send probes the
        /// ports again.
        /// </summary>
        public void Deinitialize()
        {
            if (SerialPort != null)
            {
                try
                {
                    SerialPort.Close();
                    SerialPort.Dispose();
                }
                catch { }
                finally
                {
                    SerialPort = null;
                }
            }
        }

        /// <summary>
        /// For each port and rate: open, send a three-byte hello, read the reply under the 50 read
        /// timeout, and keep the first port whose reply matches. Ports that fail to open, time out
        /// or answer differently are closed and skipped.
        /// </summary>
        private bool InitializePort(CommandType initCommand)
        {
            if (SerialPort == null)
            {
                var portNames = System.IO.Ports.SerialPort.GetPortNames().ToList();

                // Swaps the saved port to the front; for example COM1, COM3, COM5 with COM5 saved
                // becomes COM5, COM3, COM1.
                if (portNames.Contains(LastUsedSerialPort))
                {
                    var origFirst = portNames[0];
                    var idx = portNames.IndexOf(LastUsedSerialPort);
                    portNames[0] = LastUsedSerialPort;
                    portNames[idx] = origFirst;
                }
                

                foreach (string port in portNames)
                {
                    foreach (int baud in baudRates)
                    {
                        SafeSerialPort serial = new SafeSerialPort(port, baud, Parity.None, 8, StopBits.One);

                        serial.ReadBufferSize = 1024 * 1024;
                        serial.ReadTimeout = 50;
                        serial.WriteTimeout = 50;

                        try
                        {
                            Common.DebugMsg($"Trying port {port} speed {baud}");
                            serial.Open();

                            
                            byte[] expectedResponse = new byte[3];
                            int responseLen = 0;

                            if (initCommand == CommandType.CommandHello)
                            {
                                serial.Write(new byte[] { initByte, (byte)CommandType.CommandHello, 0 }, 0, 3);
                                expectedResponse = new byte[] { initByte, (byte)CommandType.CommandHello, 1 };
                                responseLen = 3;
                            }
                            else if (initCommand == CommandType.CommandInitHello)
                            {
                                    serial.Write(new byte[] { initByte, (byte)CommandType.CommandInitHello, 0 }, 0, 3);
                                    
                                    // Only one byte is read for this command, so on a match
                                    // resData stays 0x79, 0, 0 and equals this array.
                                    expectedResponse = new byte[] { 0x79, 0, 0 };
                                    responseLen = 1;
                            }

                            Common.DebugMsg($"Writing {initCommand.ToString()}");

                            byte[] resData = new byte[3];
                            // Waits until the hello has left the output buffer before reading.
                            while (serial.BytesToWrite > 0)
                            {
                                Thread.Sleep(1);
                            }

                            int ress = 0;
                            int count = 0;
                            // Accumulates reads until responseLen bytes arrive; a timeout throws
                            // into the outer catch and moves on to the next port, and a
                            // zero-length read ends the loop only when nothing was read yet.
                            do
                            {
                                if (count >= responseLen) break;
                                ress = count + serial.Read(resData, count, responseLen - count);
                                count = ress;
                            }
                            while (ress != 0);

                            Common.DebugMsg($"Read {resData[0].ToString()}");

                            if (expectedResponse.SequenceEqual(resData))
                            {
                                SerialPort = serial;
                                // If the port is disposed elsewhere, the handler clears SerialPort
                                // so the next send probes again.
                                SerialPort.Disposed += SerialPort_Disposed;
                                LastUsedSerialPort = port;
                                return true;
                            }
                            else
                            {
                                try
                                {
                                    serial.Close();
                                }
                                catch { }
                            }
                        }
                        catch (Exception exc)
                        {
                            try
                            {
                                serial.Close();
                            }
                            catch { }
                            continue;
                        }
                    }
                }

                return false;
            }

            return true;
        }

        private void SerialPort_Disposed(object sender, EventArgs e)
        {
            try
            {
                SerialPort.Disposed -= SerialPort_Disposed;
            }
            catch { }
            SerialPort = null;
        }

        /// <summary>
        /// Kept in application settings so the next session probes the last working port first; the
        /// setter saves and reloads immediately.
        /// </summary>
        private string LastUsedSerialPort
        {
            get
            {
                return TCSConfigurator.Properties.Settings.Default.ComPort;
            }

            set
            {
                TCSConfigurator.Properties.Settings.Default["ComPort"] = value;
                TCSConfigurator.Properties.Settings.Default.Save();
                TCSConfigurator.Properties.Settings.Default.Reload();
            }
        }

        /// <summary>
        /// Drops one byte from the head so VerifyTransmission can look for the next 192.
        /// </summary>
        private void RollBackBuffer()
        {
            Common.DebugMsg("Rolling back bufffer");
            rxBuffer.RemoveFirst();
        }

        /// <summary>
        /// Each entry is its index run through eight rounds of XOR with 0x91 when the low bit is
        /// set, then shift right; GetCRC and GetCRCEven look up their running value here for every
        /// byte.
        /// </summary>
        private void CreateCRCTable()
        {
            byte bit;

            for (int a = 0; a < 256; a++)
            {
                byte d = (byte)a;

                for (bit = 0; bit < 8; bit++)
                {
                    if ((d & 1) == 1)
                    {
                        d ^= 0x91;
                    }
                    d >>= 1;
                }

                CrcTable[a] = d;
            }
        }

        /// <summary>
        /// Folds the first length bytes through CrcTable starting from 0, so length 0 returns 0. A
        /// received frame's last byte must equal this over the bytes before it, and the firmware
        /// upload sends it over the whole image.
        /// </summary>
        internal byte GetCRC(byte[] arr, int length)
        {
            int n = 0;
            byte crc = 0;

            for (n = 0; n < length; n++)
            {
                crc ^= arr[n];
                crc = CrcTable[crc];
            }

            return crc;
        }
        

        /// <summary>
        /// Only even indices are included (0, 2, 4, ...).
        /// </summary>
        private byte GetCRCEven(byte[] arr, int length)
        {
            // Same folding as GetCRC but stepping by two; length 5 reads indices 0, 2 and 4.
            int n;
            byte crc = 0;

            for (n = 0; n < length; n += 2)
            {
                crc ^= arr[n];
                crc = CrcTable[crc];
            }

            return crc;
        }


        /// <summary>
        /// Returns true only when rxBuffer starts with a complete frame that passes its checks: its
        /// size is byte 2 plus 3, and its last byte is GetCRC over everything before it. A failed
        /// check drops the first byte and retries, so a shifted stream is rescanned byte by byte;
        /// an incomplete frame returns false and waits for more data.
        /// </summary>
        private bool VerifyTransmission()
        {
            lock (rxBuffer)
            {
                bool rollback;
                bool again;
                rollback = false;
                do
                {
                    again = false;

                    if (rxBuffer.Count > 0)
                    {
                        if (rxBuffer.First.Value != initByte)
                        {
                            rollback = true;
                        }
                    }

                    // Example: 192, 8, 1, X needs len + 3 = 4 bytes, and X must equal GetCRC over
                    // 192 and 8.
                    if (!rollback && rxBuffer.Count >= 3)
                    {
                        int len = rxBuffer.ElementAt(2);

                        // A zero length byte is rejected, so every accepted frame has at least 4
                        // bytes.
                        if (len == 0)
                        {
                            rollback = true;
                        }
                        else if (rxBuffer.Count >= len + 3)
                        {
                            byte crc = GetCRC(rxBuffer.Take(len + 2).ToArray(), len + 2);

                            if (crc != rxBuffer.ElementAt(len + 2))
                            {
                                rollback = true;
                                Common.DebugMsg("Rollback crc");
                            }
                            else
                            {
                                // Log frames carry a second checksum at index len + 1, taken over
                                // the even indices of the bytes before it, and both must match.
                                if (rxBuffer.ElementAt(1) == (int)CommandType.CommandGetLogFrame)
                                {
                                    crc = GetCRCEven(rxBuffer.Take(len + 1).ToArray(), len + 1);
                                    
                                    if (crc != rxBuffer.ElementAt(len + 1))
                                    {
                                        Common.DebugMsg("Rollback crc2");
                                        rollback = true;
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                                else
                                {
                                    return true;
                                }
                            }
                        }
                    }

                    if (rollback)
                    {
                        RollBackBuffer();
                        rollback = false;
                        again = true;
                    }
                }
                while (again);
            }

            return false;
        }

        /// <summary>
        /// Call only right after VerifyTransmission returned true, because the frame size comes
        /// straight from byte 2. The frame is removed from rxBuffer and handed out as three
        /// separate copies: to the queue, to LastReceivedTransmission and to the event.
        /// </summary>
        private void InterpretTransmission()
        {
            lock (rxBuffer)
            {
                int len = rxBuffer.ElementAt(2);
                byte[] recv = rxBuffer.Take(len + 3).ToArray();
                len += 3;

                while (len-- > 0)
                {
                    rxBuffer.RemoveFirst();
                }

                Transmission transmission = new Transmission((byte[])recv.Clone(), true);

                lock (ReceivedTransmissions)
                {
                    ReceivedTransmissions.Enqueue(transmission);
                }

                Common.DebugMsg("Enqueued transmission " + transmission.TransmissionId.ToString() + " Queue length " +
                    ReceivedTransmissions.Count.ToString() + " queue hash " + ReceivedTransmissions.GetHashCode().ToString());

                LastReceivedTransmission = new Transmission((byte[])recv.Clone(), false);

                if (TransmissionReceived != null)
                {
                    TransmissionReceived(new Transmission((byte[])recv.Clone(), false));
                }

                PrintBuffer(recv, "Data received ");

                // allow sending but data may still come in
                AllowSend = true;
            }
        }

        /// <summary>
        /// Returns the complement of b with its bit order reversed: bit n clear in b sets bit 7 -
        /// n. Example: 0x01 gives 0x7F.
        /// </summary>
        private byte Invert(byte b)
        {
            byte i = 0;

            for (int n = 0; n < 8; n++)
            {
                if ((b & (1 << n)) == 0)
                {
                    i |= (byte)(0x80 >> n);
                }
            }

            return i;
        }

        private void PrintBuffer(byte[] buffer, string msg = null)
        {
            if (dumpDebug)
            {
                var sb = new System.Text.StringBuilder();

                if (msg != null)
                {
                    sb.Append(msg);
                }

                for (int n = 0; n < buffer.Length; n++)
                {
                    sb.Append(buffer[n].ToString() + " ");
                }

                Common.DebugMsg(sb.ToString());
            }
        }

        public void WriteToPort(params byte[] buffer) {
            WriteToPort(true, buffer);
        }

        /// <summary>
        /// Frames buffer as 192, command, length, data, and a lone command gets length 0; for
        /// example 8, 1, 2 is sent as 192, 8, 2, 1, 2, with no checksum appended. A failed write
        /// closes the port instead of throwing; only a failed connect throws, and only when
        /// throwExceptionOnFail is set.
        /// </summary>
        public void WriteToPort(bool throwExceptionOnFail = true, params byte[] buffer)
        {
            if (InitializePort(CommandType.CommandHello))
            {
                try
                {
                    List<byte> buffSend = new List<byte>();

                    // start header
                    buffSend.Add(initByte);

                    // command type
                    foreach (var b in buffer)
                    {
                        buffSend.Add(b);
                    }

                    if (buffer.Length > 1)
                    {
                        // The length counts the bytes after the command and is placed right after
                        // it.
                        buffSend.Insert(2, (byte)(buffer.Length - 1));
                    }

                    if (buffSend.Count < 3)
                    {
                        buffSend.Add(0);
                    }

                    // Set before writing, so AllowSend stays false until a reply frame arrives or
                    // this deadline passes.
                    nextAllowedSend = Common.TickCount + Math.Max(ForcedDelay, sendTimeout);

                    SerialPort.Write(buffSend.ToArray(), 0, buffSend.Count);

                    lastSentTransmissionTimeStamp = Common.TickCount;
                    Common.DebugMsg("Last sent: " + lastSentTransmissionTimeStamp.ToString());

                    PrintBuffer(buffSend.ToArray(), "Data sent ");
                }
                catch
                {
                    Deinitialize();
                }
            }
            else
            {
                if (throwExceptionOnFail)
                {
                    throw new Exception("Unable to connect. Check if device is connected and powered up");
                }
            }
        }

        /// <summary>
        /// Sends, then pumps UI messages until a frame arrives or the send deadline passes. Returns
        /// whichever frame arrived last in that window, with no check against the command sent, or
        /// null if none arrived.
        /// </summary>
        public Transmission WriteToPortSynchronous(params byte[] buffer)
        {
            var start = Common.TickCount;
            LastReceivedTransmission = null;

            this.WriteToPort(buffer);

            while (!AllowSend)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(1);
            }

            var timetook = Common.TickCount - start;

            if (LastReceivedTransmission != null)
            {
                // Round-trip times feed the debug output of the largest observed delay.
                this.writeToReadDelay.Add((int)timetook);
                Common.DebugMsg("Write to read took " + timetook.ToString());
                Common.DebugMsg("Max delay " + this.writeToReadDelay.Max().ToString());
            }

            Common.DebugMsg("Returning transmission");
            return LastReceivedTransmission;
        }

        /// <summary>
        /// Sends buffer unframed; an attempt succeeds when the next byte read within timeout equals
        /// expectedAnswer, for up to tries attempts. Needs an open SerialPort. receiveDirect keeps
        /// the receive thread from consuming the answer and is reset even if a call throws.
        /// </summary>
        public bool WriteToPortDirect(byte expectedAnswer, int timeout, int tries, params byte[] buffer)
        {
            bool success = false;
            receiveDirect = true;

            // Holding rxBuffer keeps a receive pass that began before the flag was set from taking
            // the reply byte.
            lock (rxBuffer)
            {
                try
                {
                    while (tries-- > 0)
                    {
                        SerialPort.ReadTimeout = timeout;
                        // Stale input is dropped so the byte read next belongs to this attempt.
                        SerialPort.DiscardInBuffer();

                        SerialPort.Write(buffer, 0, buffer.Length);
                        while (SerialPort.BytesToWrite > 0) ;

                        PrintBuffer(buffer, "Writing: ");

                        try
                        {
                            int b = SerialPort.ReadByte();
                            if (b == -1)
                            {
                                success = false;
                            }
                            else
                            {
                                success = ((byte)b == expectedAnswer);
                            }
                        }
                        catch
                        {
                            success = false;
                        }

                        if (success) break;
                    }
                }
                finally
                {
                    receiveDirect = false;
                }
            }

            return success;
        }

        /// <summary>
        /// Setting closing also stops the receive thread.
        /// </summary>
        public void Dispose()
        {
            closing = true;
            try
            {
                Deinitialize();
            }
            catch { }
        }

        /// <summary>
        /// Takes both locks in the same order as InterpretTransmission.
        /// </summary>
        internal void ClearBuffers()
        {
            lock (rxBuffer)
            {
                lock (ReceivedTransmissions)
                {
                    rxBuffer.Clear();
                    ReceivedTransmissions.Clear();
                    Common.DebugMsg("Cleared queue");
                }
            }
        }
    }
}
