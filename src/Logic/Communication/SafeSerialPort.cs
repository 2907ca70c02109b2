/*
 * Extends SerialPort so that opening also captures the port's base stream and exempts it from
 * finalization. Disposing closes that captured stream before the normal SerialPort disposal runs,
 * except while logging is enabled, when it is not closed here.
 */
using System;
using System.IO.Ports;

namespace TCSConfigurator.Logic.Communication
{
    public class SafeSerialPort : SerialPort
    {
        // NOTE: Fixes SerialPort randomly crashing around line 471, in DLL.
        // SerialPort_ErrorReceived.
        // http://stackoverflow.com/questions/15406437/
        // net-serialport-randomly-crashes-could-this-be-a-bug-in-serialport

        System.IO.Stream theBaseStream;


        private bool SkipDispose => Logger.Instance.EnableLogging;

        public SafeSerialPort(string portName, int baudRate, Parity parity,
            int dataBits, StopBits stopBits)
            : base(portName, baudRate, parity, dataBits, stopBits)
        {
            ;
        }

        public new void Open()
        {
            // A failure to open reaches the caller.
            base.Open();
            try
            {
                theBaseStream = this.BaseStream;
                // Exempting the stream from finalization leaves Dispose as the place where it gets
                // closed.
                GC.SuppressFinalize(this.BaseStream);
            }
            catch { }
        }

        public new void Dispose()
        {
            Dispose(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.Container != null))
            {
                this.Container.Dispose();
            }

            try
            {
                // When Open never ran or the capture failed, theBaseStream is null; the resulting
                // exception lands in the catch below, so base disposal still runs.
                if (!SkipDispose && theBaseStream.CanRead)
                {
                    theBaseStream.Close();
                }
            }
            catch (Exception exc)
            {
                ;
            }

            base.Dispose(disposing);

        }
    }

}
