using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading;
using TCSConfigurator.Logic.Communication;

namespace TCSConfigurator.Logic
{
    /// <summary>
    /// Polls the unit for log frames while logging is on, queues them for the plot and appends
    /// their payloads to a gzip file in the Logs folder. The file starts with the Int32 payload
    /// length that Log reads back.
    /// </summary>
    public class Logger
    {
        public static Logger Instance { get; } = new Logger();

        /// <summary>
        /// Frames waiting for the plot; users lock it.
        /// </summary>
        public Queue<LogFrame> frameQueue = new Queue<LogFrame>();

        public event EventHandler EnableLoggingChanged;

        public string LogPath { get; private set; }

        private volatile bool enableLogging;
        private Thread thread;
        private BinaryWriter file;

        public bool EnableLogging
        {
            get { return enableLogging; }
            set
            {
                if (enableLogging == value)
                    return;

                if (value)
                {
                    var dir = Common.GetFullPath("Logs");
                    Directory.CreateDirectory(dir);
                    LogPath = Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".log");
                    file = new BinaryWriter(new GZipStream(File.Create(LogPath), CompressionMode.Compress));
                    file.Write(LogFrame.PayloadLength);
                    enableLogging = true;
                    thread = new Thread(LogThread) { IsBackground = true, Name = "Logger" };
                    thread.Start();
                }
                else
                {
                    enableLogging = false;
                    thread.Join();
                    file.Dispose();
                }

                EnableLoggingChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void LogThread()
        {
            while (enableLogging)
            {
                var frame = SerialManagerV3.GetLogFrame();
                if (frame == null)
                {
                    Thread.Sleep(5);
                    continue;
                }

                lock (frameQueue)
                {
                    frameQueue.Enqueue(frame);
                }
                file.Write(frame.Payload);
            }
        }
    }
}
