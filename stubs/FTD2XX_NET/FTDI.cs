// Stand-in for FTDI's managed D2XX driver wrapper (FTD2XX_NET), which is Windows-only and not
// served by NuGet. It acts as the driver with one unit attached: every FTDI object of the process
// reaches the same simulated unit (Unit.cs). Environment: TCS_UNIT_DETACHED=1 detaches the unit,
// TCS_UNIT_FIRMWARE sets the firmware version it reports.
using System;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
            FT_IO_ERROR
        }

        public enum FT_DEVICE
        {
            FT_DEVICE_232R,
            FT_DEVICE_X_SERIES
        }

        public enum FT_DATA_BITS : byte
        {
            FT_BITS_8 = 8
        }

        public enum FT_STOP_BITS : byte
        {
            FT_STOP_BITS_1 = 0
        }

        public enum FT_PARITY : byte
        {
            FT_PARITY_NONE = 0
        }

        public class FT_DEVICE_INFO_NODE
        {
            public FT_DEVICE Type;
            public uint LocId;
            public string Description;
        }

        private bool open;

        public bool IsOpen
        {
            get { return open && Unit.Attached; }
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            if (Unit.Attached)
                devicelist[0] = new FT_DEVICE_INFO_NODE { Type = FT_DEVICE.FT_DEVICE_X_SERIES, LocId = Unit.LocId, Description = Unit.Description };
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenByLocation(uint location)
        {
            open = Unit.Attached && location == Unit.LocId;
            return open ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_FOUND;
        }

        public FT_STATUS Close()
        {
            open = false;
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// Ignores both IDs, reloads nothing and always returns FT_OK. The library's Reload asks
        /// the driver to reload for that vendor and product ID.
        /// </summary>
        public FT_STATUS Reload(ushort vendorID, ushort productID)
        {
            return FT_STATUS.FT_OK;
        }

        private FT_STATUS Status
        {
            get { return IsOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED; }
        }

        /// <summary>
        /// This method and the other setters and resets ignore their arguments and only report
        /// FT_OK or FT_DEVICE_NOT_OPENED. The library passes these values to the driver to
        /// configure or reset the device.
        /// </summary>
        public FT_STATUS SetTimeouts(uint readTimeout, uint writeTimeout)
        {
            return Status;
        }

        public FT_STATUS SetLatency(byte latency)
        {
            return Status;
        }

        public FT_STATUS SetBaudRate(uint baudRate)
        {
            return Status;
        }

        public FT_STATUS SetDataCharacteristics(FT_DATA_BITS dataBits, FT_STOP_BITS stopBits, FT_PARITY parity)
        {
            return Status;
        }

        public FT_STATUS Purge(uint purgeMask)
        {
            if (IsOpen && (purgeMask & 1) != 0)
                Unit.ClearOutput();
            return Status;
        }

        public FT_STATUS ResetDevice()
        {
            return Status;
        }

        public FT_STATUS ResetPort()
        {
            return Status;
        }

        public FT_STATUS GetRxBytesAvailable(ref uint rxQueue)
        {
            rxQueue = IsOpen ? (uint)Unit.Available : 0;
            return Status;
        }

        public FT_STATUS GetTxBytesWaiting(ref uint txQueue)
        {
            txQueue = 0;
            return Status;
        }

        public FT_STATUS Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            numBytesWritten = 0;
            if (!IsOpen)
                return FT_STATUS.FT_IO_ERROR;
            var data = new byte[numBytesToWrite];
            Array.Copy(dataBuffer, data, numBytesToWrite);
            Unit.Receive(data);
            numBytesWritten = (uint)numBytesToWrite;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            numBytesRead = IsOpen ? (uint)Unit.Send(dataBuffer, (int)numBytesToRead) : 0;
            return IsOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_IO_ERROR;
        }
    }
}
