/*
 * Holds a recorded log as an ordered list of LogFrame objects, filled either live through AddFrame
 * or from a gzip-compressed file of fixed-size frames. AddFrame numbers each frame and turns its
 * timestamp, which wraps every 256 units, into a running relative time. It also keeps a short
 * newest-first window of recent frames, from which each new frame computes its acceleration.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace TCSConfigurator.Logic
{
    public class Log : List<LogFrame>
    {
        public const int TimeDiffForAcceleration = 100;

        public string LogPath
        {
            get;
            set;
        }
        /// <summary>
        /// The time from the first frame to the last frame; 0 when there are fewer than two frames.
        /// </summary>
        public long LogLength
        {
            get
            {
                if (this.Count > 1)
                    return base[this.Count - 1].RelativeTimeFrame - base[0].RelativeTimeFrame;
                return 0;
            }
        }

        private long LastFrameRelativeTime 
        {
            get;
            set; 
        }

        LinkedList<LogFrame> frameList = new LinkedList<LogFrame>();

        public Log()
        {
        }

        public Log(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            using (GZipStream gzip = new GZipStream(stream, CompressionMode.Decompress))
            using (BinaryReader file = new BinaryReader(gzip))
            {
                // The file starts with an Int32 that selects the frame size. ReadBytes keeps reading
                // until a whole frame is in, so reading stops only at the end of the file.
                int length = LogFrame.GetFrameLength(file.ReadInt32());
                byte[] buffer;
                // A trailing chunk shorter than one frame is ignored.
                while ((buffer = file.ReadBytes(length)).Length == length)
                {
                    this.AddFrame(LogFrame.Create(buffer));
                }
            }
            LogPath = path;
        }

        public void AddFrame(LogFrame logFrame)
        {
            // Once more than 20 million frames are held, further frames are dropped silently.
            if (Count > 20 * 1000000)
                return;
            if (logFrame == null)
                return;

            logFrame.LogFrameIndex = Count;
            // The first frame keeps whatever RelativeTimeFrame it was created with. Later frames
            // are placed relative to the last frame, so this must run before Add.
            if (Count > 0)
            {
                logFrame.RelativeTimeFrame = GetRelativeTimeFrame(logFrame);                
            }
            this.Add(logFrame);

            // frameList is newest-first: First is this frame, First.Next is the previous one and
            // Last is the oldest frame kept.
            frameList.AddFirst(logFrame);

            if (frameList.Count >= 3)
            {
                // Needs at least three frames in the window. It passes the oldest frame in the
                // window plus the two frames before this one.
                logFrame.CalculateAcceleration(frameList.Last.Value, frameList.First.Next.Value, frameList.First.Next.Next.Value);

                // Drops at most one oldest frame per call, when the second-oldest frame is over
                // 100 units older than the new one. With frames at 0, 40, 80, 120 and 160: at 160
                // the second-oldest is 40, 160 minus 40 is 120, which is over 100, so frame 0 is
                // removed.
                if (frameList.Count > 2 && frameList.First.Value.RelativeTimeFrame - 
                    frameList.Last.Previous.Value.RelativeTimeFrame > TimeDiffForAcceleration)
                {
                    frameList.RemoveLast();
                }
            }
        }

        public long GetRelativeTimeFrame(LogFrame frame)
        {
            if (Count > 0)
            {
                LogFrame lastFrame = this.Last();
                // Treats TimeStamp as a counter that wraps at 256. For example, last 250 and new 4
                // give (256+4-250)%256 = 10, which is added to the last relative time. A real gap
                // of 256 units or more shows up only as its remainder mod 256.
                return ((256 + frame.TimeStamp - lastFrame.TimeStamp) % 256) + lastFrame.RelativeTimeFrame;
            }
            return 0;
        }
    }
}
