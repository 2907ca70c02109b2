/*
 * Wraps an FTDI D2XX device behind the serial-port interface and reopens the device on demand. The
 * public Open closes any current handle, stores the wanted description, and then calls the private
 * Open. The private Open lists the attached devices, keeps those whose description and chip type
 * match, and opens the first one that succeeds by location. Most I/O members call the private Open
 * first, so a device that was closed or reset is found again on its next use. Failures give 0, -1
 * or false instead of throwing. A failed open can also reload the driver, but at most once per
 * reloadDriverTimeout.
 */
namespace TCSConfigurator.Logic.Communication
{
    using System;
    using System.Linq;
    using FTD2XX_NET;

    public class SerialCommD2XX : ISerialPortV3
    {
        /// <summary>
        /// Minimum gap between two driver reloads, measured in the units of Common.TickCount.
        /// </summary>
        private const int reloadDriverTimeout = 15 * 1000;
        FTDI ftdi;
        /// <summary>
        /// Starts at 0, so the first reload can happen once TickCount passes reloadDriverTimeout.
        /// </summary>
        long lastDriverReload = 0;
        /// <summary>
        /// Set only by the public Open and reused by every later reconnect in the private Open.
        /// </summary>
        string desc;

        public SerialCommD2XX()
        {
            ftdi = new FTDI();
        }

        public bool Open(string manufacturer, string description)
        {
            // Closing first keeps the private Open from returning early on IsOpen, so it matches
            // against the new description.
            ftdi.Close();
            desc = description;
            return Open();
        }

        private bool Open()
        {
            // This early return keeps it cheap to call Open before every read or write.
            if (ftdi.IsOpen)
            {
                return true;
            }

            // The list holds at most 16 devices. Slots the driver leaves empty stay null, and
            // MatchingNodes drops them.
            var nodes = new FTDI.FT_DEVICE_INFO_NODE[16];
            ftdi.GetDeviceList(nodes);
            var matchingNodes = MatchingNodes(nodes, desc).ToList();

            foreach (var n in matchingNodes)
            {
                // Opening by location id targets the physical port that was listed, not just the
                // first device with a matching name.
                var status = ftdi.OpenByLocation(n.LocId);
                if (status == FTDI.FT_STATUS.FT_OK)
                {
                    // Gives 200 ms read and write timeouts, 2 ms latency and 8 data bits, 1 stop
                    // bit, no parity. The baud rate is left to SetBaud, and these timeouts
                    // override any earlier SetTimeout.
                    ftdi.SetTimeouts(200, 200);
                    ftdi.SetLatency(2);
                    ftdi.SetDataCharacteristics(FTDI.FT_DATA_BITS.FT_BITS_8, FTDI.FT_STOP_BITS.FT_STOP_BITS_1, FTDI.FT_PARITY.FT_PARITY_NONE);

                    return true;
                }
                else if(Common.TickCount > lastDriverReload + reloadDriverTimeout)
                {
                    // The timestamp is stored before the slow reload. For example, a failure at
                    // tick 20000 with lastDriverReload 0 reloads and stores 20000. Later failures
                    // before tick 35001, including the next nodes in this loop, skip the reload.
                    lastDriverReload = Common.TickCount;
                    // Slow as hell, so only when it is really necessary
                    ftdi.Reload(0x0403, 0x6015);
                }
            }

            // Reached when no device matched or every matching device failed to open.
            return false;
        }

        /// <summary>
        /// Drops null slots and keeps the nodes whose description matches under DescriptionMatches.
        /// </summary>
        internal static FTDI.FT_DEVICE_INFO_NODE[] MatchingNodes(FTDI.FT_DEVICE_INFO_NODE[] nodes, string description)
        {
            return nodes.Where(node => (node != null) && DescriptionMatches(node, description)).ToArray();
        }

        /// <summary>
        /// A node with an empty description never matches. X-series chips match on a
        /// case-insensitive prefix, so "Dev" matches "dev A". 232R chips need the whole text to be
        /// equal, ignoring case. Any other chip type never matches.
        /// </summary>
        private static bool DescriptionMatches(FTDI.FT_DEVICE_INFO_NODE node, string description)
        {
            if (string.IsNullOrEmpty(node.Description))
            {
                return false;
            }

            if (node.Type == FTDI.FT_DEVICE.FT_DEVICE_X_SERIES)
            {
                return node.Description.StartsWith(description, StringComparison.OrdinalIgnoreCase);
            }
            if (node.Type == FTDI.FT_DEVICE.FT_DEVICE_232R)
            {
                return string.Equals(node.Description, description, StringComparison.OrdinalIgnoreCase);
            }
            return false;
        }

        public int BytesToRead
        {
            get
            {
                // Does not reopen the device. Any driver error, including a closed handle, gives
                // 0.
                uint queueStatus = 0;
                var status = ftdi.GetRxBytesAvailable(ref queueStatus);
                if (status == FTDI.FT_STATUS.FT_OK)
                {
                    
                    return (int)queueStatus;
                }

                return 0;
            }
        }

        /// <summary>
        /// Resets the device and port and then closes the handle, so IsOpen becomes false and the
        /// next I/O call lists devices again. Exceptions are swallowed so that callers on error
        /// paths do not throw.
        /// </summary>
        public void ResetPort()
        {
            try
            {
                if (ftdi.IsOpen)
                {
                    ftdi.Purge(0);
                    ftdi.ResetDevice();
                    ftdi.ResetPort();
                    ftdi.Close();
                }
            }
            catch
            {
            }
        }

        public void Close()
        {
            ftdi.Close();
        }

        /// <summary>
        /// Returns the count the driver reports as written, even when the write failed partway. A
        /// failure also resets and closes the port.
        /// </summary>
        public int Write(byte[] buffer)
        {
            if (Open())
            {
                uint numBytesWritten = 0;
                var status = ftdi.Write(buffer, buffer.Length, ref numBytesWritten);
                if (status != FTDI.FT_STATUS.FT_OK)
                {
                    ResetPort();
                }

                return (int) numBytesWritten;
            }

            return 0;
        }

        /// <summary>
        /// Returns the byte as 0 to 255, or -1 when the device can't be opened or the read timeout
        /// passes with nothing received.
        /// </summary>
        public int ReadByte(bool openPort = true)
        {
            if (Open())
            {
                byte[] buffer = new byte[1];
                uint NumberOfBytesRead = 0;
                ftdi.Read(buffer, 1, ref NumberOfBytesRead);
                if (NumberOfBytesRead == 1)
                {
                    return buffer[0];
                }
            }

            return -1;
        }

        public void SetBaud(uint baudRate)
        {
            if (Open())
            {
                // The driver status is not checked, so a rejected baud rate goes unnoticed.
                var status = ftdi.SetBaudRate(baudRate);
            }
        }


        /// <summary>
        /// Unlike BytesToRead, this opens the device first. The count starts at 0, so it stays 0 if
        /// the driver does not fill it.
        /// </summary>
        public int BytesToWrite
        {
            get
            {
                if (Open())
                {
                    uint numBytesWritten = 0;
                    var status = ftdi.GetTxBytesWaiting(ref numBytesWritten);
                    return (int) numBytesWritten;
                }

                return 0;
            }
        }

        /// <summary>
        /// Returns the number of bytes the driver reports as read, or 0 when the device can't be
        /// opened.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            if (Open())
            {
                uint numBytesRead = 0;
                var status = ftdi.Read(buffer, (uint)count, ref numBytesRead);
                return (int)numBytesRead;
            }

            return 0;
        }

        public bool IsOpen
        {
            get { return ftdi.IsOpen; }
        }

        /// <summary>
        /// Sets the read timeout to the given value and the write timeout to 50. Both go back to
        /// 200 whenever the private Open reopens the device.
        /// </summary>
        public void SetTimeout(int timeout)
        {
            if (Open())
            {
                ftdi.SetTimeouts((uint)timeout, 50);
            }
        }

        /// <summary>
        /// In the D2XX purge flags, mask 1 selects the receive buffer.
        /// </summary>
        public void PurgeRx()
        {
            if (Open())
            {
                ftdi.Purge(1);
            }
        }
    }
}
