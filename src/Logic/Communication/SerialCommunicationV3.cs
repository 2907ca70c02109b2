/*
 * Frames commands for a serial device and parses its replies on a background thread. Outgoing
 * frames are InitByte, the command, a length byte and the data. Incoming bytes are appended to a
 * shared byte list and scanned for frames whose CRC matches. Each accepted frame is removed and
 * handed out three ways: queued for polling callers, kept as the latest reply, and raised through
 * TransmissionReceived. Senders and the receive thread meet at a send gate: a write pushes the
 * next allowed send time forward, a received frame opens it again, and WriteToPortSynchronous
 * waits on it. WriteToPortDirect bypasses both framing and the receive thread for raw exchanges
 * that are acknowledged byte by byte.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Management;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TCSConfigurator.Logic.Communication
{
    public class SerialCommunicationV3: IDisposable
    {
        readonly bool dumpDebug;
        /// <summary>
        /// Milliseconds from each synchronous write until its reply, added only when a reply
        /// arrived; used to log the largest delay seen.
        /// </summary>
        readonly List<int> writeToReadDelay = new List<int>();
        /// <summary>
        /// Minimum time in ms that a write keeps the send gate closed when no reply comes. Values
        /// below sendTimeout have no effect, since WriteToPort uses the larger of the two.
        /// </summary>
        public int ForcedDelay;
        /// <summary>
        /// Tick at which the receive thread last saw pending bytes. Together with
        /// lastSentTransmissionTimeStamp it decides when WriteToPort resets the port; zero means
        /// that clock is not running.
        /// </summary>
        long lastReceivedTransmissionTimeStamp;
        long lastSentTransmissionTimeStamp;
        private ISerialPortV3 serialPort;
        bool enableThreadReceive;
        /// <summary>
        /// Received bytes not yet parsed, oldest first. It is also the lock object for every access
        /// to them, shared by the receive thread and ClearBuffers.
        /// </summary>
        LinkedList<byte> rxBuffer;
        /// <summary>
        /// Gap in ms between the last received data and a later send, after which the port is reset
        /// before writing.
        /// </summary>
        private const int resetFtdiTimeout = 1000;
        private const byte crcPolynomial = 0x91;

        private const int BAUDRATE = 300000;
        /// <summary>
        /// Tick before which AllowSend reports false.
        /// </summary>
        private long nextAllowedSend;
        private readonly int sendTimeout = 300;
        /// <summary>
        /// First byte of every frame in both directions; receive parsing drops any leading byte
        /// that differs.
        /// </summary>
        public static readonly byte InitByte = 0xC1;
        /// <summary>
        /// Staging area for port reads, so each read takes at most 128 bytes.
        /// </summary>
        readonly byte[] readBuffer = new byte[128];
        byte[] CrcTable = new byte[256];
        /// <summary>
        /// Private copy of the most recently parsed frame; WriteToPortSynchronous clears it before
        /// sending and returns it afterwards.
        /// </summary>
        private Transmission LastReceivedTransmission;

        /// <summary>
        /// Event which is triggered when a valid transmission is received
        /// </summary>
        public event TransmissionEvent TransmissionReceived;

        /// <summary>
        /// Constructor which initialises the required parameters
        /// </summary>
        public SerialCommunicationV3()
            : this(new SerialCommD2XX())
        {
        }
        /// <summary>
        /// Parsed frames in arrival order, consumed by polling callers. Lock it when enqueuing or
        /// dequeuing, and take it after rxBuffer when both locks are needed.
        /// </summary>
        public Queue<Transmission> ReceivedTransmissions;

        Thread serialThread;

        /// <summary>
        /// Builds the CRC table before the receive thread starts, because that thread verifies
        /// frames with it. The thread runs from construction but reads nothing until Initialize
        /// opens the port, and as a background thread it does not keep the process alive.
        /// </summary>
        internal SerialCommunicationV3(ISerialPortV3 port)
        {
            serialPort = port;
            ReceivedTransmissions = new Queue<Transmission>(4096);
            CreateCRCTable();
            rxBuffer = new LinkedList<byte>();
            serialThread = new Thread(DataReceiveThread);
            serialThread.Name = "RS232 receive thread";
            serialThread.IsBackground = true;
            serialThread.Start();
        }

        bool closing;
        /// <summary>
        /// Stops the receive loop and closes the port when the object is collected without Dispose.
        /// </summary>
        ~SerialCommunicationV3()
        {
            closing = true;
            Deinitialize();
        }

        /// <summary>
        /// Fills a 32-byte sample frame, then writes the even-index CRC and the full CRC of its
        /// first arr[2] + 1 = 23 bytes into positions 23 and 24; nothing is returned.
        /// </summary>
        public void TestCRC()
        {
            byte[] arr = new byte[32];
            arr[0] = 0xC0;
            arr[1] = 8;
            arr[2] = 22;
            arr[3] = 0x48;
            arr[6] = 0x45;
            arr[18] = 0xC0;
            arr[19] = 0x8;
            arr[20] = 0x1;
            arr[21] = 0x48;
            arr[23] = GetCRCEven(arr.Take(arr[2] + 1).ToArray(), (byte)(arr[2] + 1));
            arr[24] = GetCRC(arr.Take(arr[2] + 1).ToArray(), (byte)(arr[2] + 1));
        }

        /// <summary>
        /// Loops until closing is set. While reception is enabled and the port is open, it drains
        /// every pending byte into rxBuffer under its lock, then removes complete frames one after
        /// another. Any exception from the port or from parsing is swallowed, so the loop keeps
        /// running.
        /// </summary>
        void DataReceiveThread()
        {
            while (!closing)
            {
                if (enableThreadReceive && serialPort.IsOpen)
                {
                    try
                    {
                        // Sleeps at least 1 ms per pass, and about twice that when nothing is
                        // pending, so the loop does not spin.
                        Thread.Sleep(1);
                        if (serialPort.BytesToRead == 0 && rxBuffer.Count == 0)
                        {
                            Thread.Sleep(1);
                        }
                        else
                        {
                            if (serialPort.BytesToRead > 0)
                            {
                                // Only bytes still waiting in the port count as fresh activity;
                                // leftover rxBuffer content alone does not refresh the timestamp.
                                lastReceivedTransmissionTimeStamp = Common.TickCount;
                            }
                            // Reading and parsing lock rxBuffer separately. The lock is released
                            // before the parse loop, which may take several frames out of a single
                            // read.
                            lock (rxBuffer)
                            {
                                int bytesToRead;
                                // Re-reads BytesToRead after each read, so bytes that arrive
                                // meanwhile are collected in the same pass.
                                while ((bytesToRead = serialPort.BytesToRead) > 0)
                                {
                                    int bytesRead = serialPort.Read(readBuffer, 0, Math.Min(bytesToRead, readBuffer.Length));
                                    for (int i = 0; i < bytesRead; i++)
                                        rxBuffer.AddLast(readBuffer[i]);
                                }
                            }

                            //Send buffer to check if it contains a valid transmission
                            while (VerifyTransmission())
                                InterpretTransmission();
                        }
                    }
                    catch (Exception)
                    { }
                }
                else
                    Thread.Sleep(1);
            }
        }

        /// <summary>
        /// True once the clock reaches nextAllowedSend. The private setter ignores the assigned
        /// value and sets nextAllowedSend to now, so any assignment opens the gate at once.
        /// InterpretTransmission uses this to end a synchronous wait as soon as a frame arrives.
        /// </summary>
        public bool AllowSend
        {
            get
            {
                return Common.TickCount >= nextAllowedSend;
            }
            private set
            {
                nextAllowedSend = Common.TickCount;
            }
        }

        /// <summary>
        /// Function to Deinitialise the serial communication
        /// </summary>
        public void Deinitialize()
        {
            // Close errors are swallowed. The receive thread keeps its enabled flag but stops
            // reading, because it checks IsOpen.
            try
            {
                serialPort.Close();
                Thread.Sleep(5);
            }
            catch
            { }
        }

        /// <summary>
        /// Function for Initialising Serial communication with default settings
        /// </summary>
        /// <returns>true, if success</returns>
        public bool Initialize(int baudRate = BAUDRATE)
        {
            // Opens the port only when it is closed. An already open port returns true without
            // reapplying the baud rate or changing the receive flag.
            if (serialPort.IsOpen == false)
            {
                try
                {                    
                    Common.DebugMsg($"Trying port speed {baudRate}");

					serialPort.Open("RaceTCS", "V3");

					// set baud rate only after opening the port
					serialPort.SetBaud((uint)baudRate);                    
                    // Reception is enabled only after both open and baud setting succeeded. On
                    // failure the port is closed and false is returned, so callers can try again.
                    enableThreadReceive = true;
                    return true;
                }
                catch (Exception)
                {
                    serialPort.Close();
                    return false;
                }                
            }
            return true;
        }

        /// <summary>
        /// Rolls back the buffer by 1 element
        /// </summary>
        void RollBackBuffer()
        {
            // Drops one byte from the front so parsing can resync on the next InitByte. The caller
            // holds the rxBuffer lock and has checked that the buffer is not empty.
            Common.DebugMsg("Rolling back bufffer");
            rxBuffer.RemoveFirst();
        }

        /// <summary>
        /// Function to create CRC table for the defined polynomial
        /// </summary>
        void CreateCRCTable()
        {
            // For each byte value it runs eight steps: when the low bit is set, XOR with
            // crcPolynomial, then shift right once. Example: entry 1 goes 0x48, 0x24, 0x12, 0x09,
            // 0x4C, 0x26, 0x13, 0x41, so CrcTable[1] is 0x41; entry 0 stays 0.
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
        /// Table-driven byte CRC starting from 0: each byte is XORed into the running value, which
        /// is then replaced by its table entry. An empty range gives 0, and the single byte 0x01
        /// gives CrcTable[1] = 0x41. length must not exceed arr.Length.
        /// </summary>
        internal byte GetCRC(byte[] arr, int length)
        {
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
        /// CRC over the even indices only (0, 2, 4, ...) below length.
        /// </summary>
        byte GetCRCEven(byte[] arr, int length)
        {
            int i;
            byte crc = 0x00;
            // Example: length 5 covers indices 0, 2 and 4 only.
            for (i = 0; i < length; i += 2)
            {
                crc = (byte)(crc ^ arr[i]);
                crc = CrcTable[crc];
            }

            return crc;
        }

        /// <summary>
        /// Function to verify the received bytes.
        /// </summary>
        /// <returns>true if the received bytes from start till len, CRC matches</returns>
        private bool VerifyTransmission()
        {
            // Frame layout is InitByte, command, length L, then L bytes, the last of which is a
            // CRC over the first L + 2 bytes. Example: L = 2 makes a 5-byte frame, checked over
            // indices 0 to 3 against index 4. The loop discards one byte at a time until the head
            // could start a valid frame or too few bytes remain. It returns true with a complete
            // frame at the front, or false when more data is needed.
            lock (rxBuffer)
            {
                bool rollBack = false;
                bool rbFlag = false;
                do
                {
                    rbFlag = false;
                    if (rxBuffer.Count > 0)
                    {
                        if (rxBuffer.First.Value != InitByte)
                            rollBack = true;
                    }
                    if (rollBack == false)
                    {
                        if (rxBuffer.Count >= 3)
                        {
                            // The length is a byte, so a frame is at most 258 bytes. Zero is
                            // rejected because the CRC byte itself counts toward L.
                            var length = rxBuffer.ElementAt(2);
                            if (length == 0)
                            {
                                rollBack = true;
                            }
                            else
                            {
                                // With fewer than L + 3 bytes buffered, nothing is dropped and the
                                // method returns false until more bytes arrive.
                                if (rxBuffer.Count >= (length + 3))//Means the entire transmission has been captured
                                {
                                    byte collectedCrc = GetCRC(rxBuffer.Take(length + 2).ToArray(), length + 2);
                                    byte originalCrc = rxBuffer.ElementAt(length + 2);
                                    if (collectedCrc != originalCrc)
                                    {
                                        rollBack = true;
                                        Common.DebugMsg("Rollback crc");
                                    }
                                    else
                                    {
                                        // Log frames also carry a second CRC at index L + 1, taken
                                        // over the even indices below L + 1, so their payload is L
                                        // - 2 bytes; both CRCs must match.
                                        if (rxBuffer.ElementAt(1) == (byte)CommandType.CommandGetLogFrame)//log frame received, check checksum with even index bytes only
                                        {
                                            byte collectedCrc2 = GetCRCEven(rxBuffer.Take(length + 1).ToArray(), length + 1);
                                            byte originalCrc2 = rxBuffer.ElementAt(length + 1);
                                            if (collectedCrc2 == originalCrc2)
                                                return true;
                                            else
                                            {
                                                Common.DebugMsg("Rollback crc2");
                                                rollBack = true;
                                            }
                                        }
                                        else
                                            return true; //valid transmission		
                                    }
                                }
                            }

                        }
                    }
                    // On any mismatch only the first byte is dropped, so a real frame that starts
                    // inside the rejected bytes is still found on the next pass.
                    if (rollBack)
                    {
                        RollBackBuffer();
                        rollBack = false;
                        rbFlag = true;
                    }
                } while (rbFlag == true);
            }
            return false;
        }

        /// <summary>
        /// Function to interpret the complete received transmission.
        /// </summary>
        private void InterpretTransmission()
        {
            // Runs only right after VerifyTransmission returned true, so a whole frame of L + 3
            // bytes sits at the front. It copies and removes those bytes, then gives separate
            // clones to the queue (with a new TransmissionId), to LastReceivedTransmission and to
            // event handlers, so no consumer shares an array with another. Handlers run on the
            // receive thread while rxBuffer is still locked.
            lock (rxBuffer)
            {
                int length = rxBuffer.ElementAt(2);
                var transmission = rxBuffer.Take(length + 3).ToArray();
                length += 3;
                while (length-- > 0)
                    rxBuffer.RemoveFirst();                
                Transmission transm = new Transmission((byte[])transmission.Clone(), true);
                // Taking rxBuffer first and then ReceivedTransmissions matches the order in
                // ClearBuffers, so the two cannot deadlock each other.
                lock (ReceivedTransmissions)
                {
                    ReceivedTransmissions.Enqueue(transm);
                }
                Common.DebugMsg("Enqueued transmission " + transm.TransmissionId + " Queue length " + ReceivedTransmissions.Count + " queue hash " + ReceivedTransmissions.GetHashCode());
                LastReceivedTransmission = new Transmission((byte[])transmission.Clone(), false);

                if (TransmissionReceived != null)
                    TransmissionReceived(new Transmission((byte[])transmission.Clone(), false));
                // Opens the send gate, which ends the wait in WriteToPortSynchronous.
                AllowSend = true;
            }
        }

        /// <summary>
        /// Mirrors the bit order and flips every bit: each clear bit i sets bit 7 - i. Example:
        /// 0x01 gives 0x7F, and 0x00 gives 0xFF.
        /// </summary>
        private byte Invert(byte b)
        {
            byte result = 0;
            for (int i = 0; i < 8; i++)
            {
                if (((b & (1 << i)) == 0))
                {
                    result |= (byte)(0x80 >> i);
                }
            }
            return result;
        }

        private void PrintBuffer(byte[] buffer, string msg = null)
        {
            if (this.dumpDebug)
            {
                for (int i = 0; i < buffer.Length; ++i)
                {
                }
            }
        }

        /// <summary>
        /// Function to write to serial port.
        /// </summary>
        /// <param name="buffer">The data to be sent</param>
        public void WriteToPort(params byte[] buffer)
        {
            WriteToPort(true, buffer);
        }

        /// <summary>
        /// Function to write to serial port.
        /// </summary>
        /// <param name="buffer">The data to be sent</param>
        public void WriteToPort(bool throwExceptionOnFail = true, params byte[] buffer)
        {
            // Port reset rule: when the last send came at least resetFtdiTimeout ms after the last
            // received data, for example data at 5000 and a send at 6200, both timestamps drop to
            // zero and the port is reset before this write. A zero receive timestamp disables the
            // check.
            if (lastSentTransmissionTimeStamp >= lastReceivedTransmissionTimeStamp + resetFtdiTimeout && lastReceivedTransmissionTimeStamp != 0)
            {
                lastSentTransmissionTimeStamp = lastReceivedTransmissionTimeStamp = 0;
				serialPort.ResetPort();
            }
            // Opens the port on demand. If that fails, nothing is sent, and an exception is thrown
            // unless throwExceptionOnFail is false.
            if (Initialize(BAUDRATE))
            {
                try
                {
                    List<Byte> transmissionBytes = new List<Byte>();
                    // Builds InitByte, then buffer[0] as the command, then a length byte
                    // buffer.Length - 1 inserted at index 2, then the remaining bytes. Example:
                    // {cmd, 5, 7} becomes {InitByte, cmd, 2, 5, 7}, and a lone command becomes
                    // {InitByte, cmd, 0}. No CRC is appended.
                    transmissionBytes.Add(InitByte);//Adding init byte
                    foreach (byte b in buffer)//Adding the command bytes
                        transmissionBytes.Add(b);
                    if (buffer.Length > 1)//Adding only length to data bytes
                        transmissionBytes.Insert(2, (byte)(buffer.Length - 1));
                    if (transmissionBytes.Count < 3)
                        transmissionBytes.Add(0);

                    // The gate closes before the write, so a fast reply that opens it cannot be
                    // overwritten afterwards. ForcedDelay 100 gives max(100, 300) = 300 ms, while
                    // ForcedDelay 1500 gives 1500 ms; a reply reopens the gate earlier.
                    nextAllowedSend = Common.TickCount + Math.Max(ForcedDelay, sendTimeout);
                    serialPort.Write(transmissionBytes.ToArray());

                    lastSentTransmissionTimeStamp = Common.TickCount;
                    // Starts the receive clock at the first send, so the reset check has a
                    // baseline.
                    if (lastReceivedTransmissionTimeStamp == 0)
                        lastReceivedTransmissionTimeStamp = lastSentTransmissionTimeStamp;
                    Common.DebugMsg("Last sent: " + lastSentTransmissionTimeStamp);
                    Common.DebugMsg("Send blocked");
                }
                catch
                {
                    // A failed write closes the port without throwing; the next write reopens it.
                    Deinitialize();
                }
            }
            else if (throwExceptionOnFail)
            {
                throw new Exception("Unable to connect. Check if device is connected to a working COM port");
            }
        }

        /// <summary>
        /// Function to write to serial port synchronously. Polls the variable which is event driven until a valid transmission is received or timeout occurs.
        /// </summary>
        /// <param name="buffer">The data to be sent</param>
        public Transmission WriteToPortSynchronous(params byte[] buffer)
        {
            // Clears LastReceivedTransmission, sends, then spins while the gate is closed, pumping
            // Windows messages so a UI thread stays responsive. It returns whatever frame was
            // parsed during the wait, which need not answer this command, or null when the gate
            // timed out. It throws when the port cannot be opened.
            var startTime = Common.TickCount;
            LastReceivedTransmission = null;            
            WriteToPort(buffer);
            while (AllowSend == false)
            {
                Application.DoEvents();
                Thread.Sleep(1);
            }
            startTime = Common.TickCount - startTime;

            if (LastReceivedTransmission != null)
            {
                writeToReadDelay.Add((int)startTime);
                Common.DebugMsg("Write to read took " + startTime);
                Common.DebugMsg("Max delay " + writeToReadDelay.Max());
            }
            Common.DebugMsg("Returning transmission");
            return LastReceivedTransmission;
        }

        /// <summary>
        /// Function to write raw bytes directly to the serial port and wait until the acknowledge byte is received or timeout occurs.
        /// </summary>
        /// <param name="buffer">The data to be sent</param>
        public bool WriteToPortDirect(bool returnAck, byte ackByte, int timeout, int tries, params byte[] buffer)
        {
            // Turns the receive thread's reading off so this method reads the port itself; reading
            // stays off until Initialize next opens a closed port. Each try writes the raw buffer
            // without framing and polls for ackByte until timeout ms have passed, discarding other
            // bytes with a 50 ms pause. It returns true on the ack, echoing it when returnAck is
            // set, or false after all tries. Read errors end a try early, but an exception from
            // Write is not caught here.
            enableThreadReceive = false;

            while (tries-- > 0)
            {
                serialPort.Write(buffer);

                try
                {
                    long startTime = Environment.TickCount + timeout;
                    do
                    {
                        if (serialPort.BytesToRead > 0)
                        {
                            int ret = serialPort.ReadByte(true);
                            if (ret == ackByte)
                            {
                                if (returnAck)
                                    serialPort.Write(new byte[] { (byte)ret });
                                return true;
                            }

                            Thread.Sleep(50);
                        }
                    } while (Environment.TickCount < startTime);
                }
                catch
                { }
            }
            return false;
        }

        public void Dispose()
        {
            // Ends the receive loop and closes the port; the thread is not joined.
            closing = true;
            try
            {
                Deinitialize();
            }
            catch
            { }
        }

        /// <summary>
        /// Drops unparsed bytes and queued frames together under both locks, taken in the same
        /// order as in InterpretTransmission.
        /// </summary>
        internal void ClearBuffers()
        {
            lock (rxBuffer)
                lock (ReceivedTransmissions)
                {
                    rxBuffer.Clear();
                    ReceivedTransmissions.Clear();
                }
        }
    }
}
