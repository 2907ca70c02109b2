/*
 * Tests the log side: a live Logger run read back through Log, time chaining and acceleration from
 * hand-built LogFrames, the plot's scroll handling, refusal of a non-log file, and CSV export. The
 * Frame helper writes a timestamp byte and one speed value in four positions, so each test sets
 * only what it checks.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TCSConfigurator.Logic;
using TCSConfigurator.UI;
using Xunit;

namespace TCSConfigurator.Tests
{
    public class LogTests
    {
        [Fact]
        public void LoggingWritesUnitFramesThatLogReadsBack()
        {
            Logger.Instance.EnableLogging = true;
            // Logging runs for 1.5 s, and the extra 0.6 s wait after disabling gives the log file
            // time to be finished before it is read.
            Thread.Sleep(1500);
            Logger.Instance.EnableLogging = false;
            Thread.Sleep(600);

            var log = new Log(Logger.Instance.LogPath);

            Assert.True(log.Count > 20, "frames: " + log.Count);
            Assert.All(log, f => Assert.Equal(0x0F, f.InjectorsInput));
            Assert.All(log, f => Assert.Equal(1, f.Preset));
            // Each frame is expected exactly 20 ms after the previous one, found through its
            // LogFrameIndex.
            Assert.All(log.Skip(1), f => Assert.Equal(20, f.RelativeTimeFrame - log[f.LogFrameIndex - 1].RelativeTimeFrame));
            Assert.True(log.Last().WheelSpeedRR > log.Last().WheelSpeedFR);
        }

        static LogFrame Frame(int timeStamp, int speed)
        {
            var payload = new byte[LogFrame.PayloadLength];
            payload[0] = (byte)timeStamp;
            // i runs 3, 5, 7, 9, so the speed lands in payload[4], [6], [8] and [10]; the CSV test
            // shows it in all four wheel columns.
            for (int i = 3; i <= 9; i += 2)
                payload[i + 1] = (byte)speed;
            return LogFrame.Create(payload);
        }

        [Fact]
        public void TimeChainsOverTimeStampWrapAndGivesAcceleration()
        {
            var log = new Log();
            log.AddFrame(Frame(250, 0));
            log.AddFrame(Frame(4, 36));
            log.AddFrame(Frame(30, 72));

            // The timestamp is one byte, so 250 to 4 is taken as a wrap: 256 - 250 + 4 = 10 ms,
            // then 30 - 4 = 26 more gives 36.
            Assert.Equal(new long[] { 0, 10, 36 }, log.Select(f => f.RelativeTimeFrame));
            // Speeds 0, 3.6 and 7.2 km/h: mean 3.6 km/h = 1 m/s more than the oldest, over 36 ms.
            Assert.Equal(1 / 0.036f, log[2].Acceleration, 2);
            // A payload one byte short is expected to give null rather than a frame.
            Assert.Null(LogFrame.Create(new byte[LogFrame.PayloadLength - 1]));
        }

        [Fact]
        public void PlotFollowsUserScrollAfterScrollFromCode()
        {
            using (var plot = new Plot())
            {
                var log = new Log();
                for (int i = 0; i < 200; i++)
                    log.AddFrame(Frame(i * 20, i));
                plot.Log = log;
                var inner = MainFormTests.Find<PlotInner>(plot, "plotInner1");
                // A scroll from code comes first, then a user drag, which checks that the code
                // scroll doesn't keep the view pinned to the end.
                inner.ScrollToLastFrame();

                // OnScroll is protected, so reflection raises a ThumbTrack event to position 5 as
                // a user drag would.
                typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(MainFormTests.Find<HScrollBar>(plot, "hScrollBar1"), new object[] { new ScrollEventArgs(ScrollEventType.ThumbTrack, 5) });
                Assert.Equal(5, inner.HPosition);
            }
        }

        [Fact]
        public void FileThatIsNotALogIsRefused()
        {
            var path = Path.GetTempFileName();
            using (var writer = new BinaryWriter(new GZipStream(File.Create(path), CompressionMode.Compress)))
                writer.Write(12);
            // The gzip stream holds only an int, and Log is expected to reject it with
            // InvalidDataException.
            Assert.Throws<InvalidDataException>(() => new Log(path));

            File.Delete(path);
        }

        [Fact]
        public void CsvExportHasHeaderAndOneRowPerFrame()
        {
            var log = new Log();
            log.AddFrame(Frame(0, 0));
            log.AddFrame(Frame(20, 123));
            var path = Path.GetTempFileName();

            CSVWriter.WriteCSV(log, path);
            var lines = File.ReadAllLines(path);

            // Two frames give four lines with the header on the second, so one line comes before
            // the header.
            Assert.Equal(4, lines.Length);
            Assert.StartsWith("Timestamp (ms),RPM,Front left (km/h)", lines[1]);
            // Speed 123 appears as 12.3 in each wheel column, so speeds are in tenths of km/h.
            Assert.Equal("20,0,12.3,12.3,12.3,12.3,0.0,0,0,0,0,0,0.00,0.00,0,0,0,0,0,0,0.00,0", lines[3]);
            File.Delete(path);
        }
    }
}
