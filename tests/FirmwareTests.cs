/*
 * Tests SerialManagerV3.UpdateFirmware from outside: a 384-byte image is expected to upload with
 * progress reports, and a 200-byte image to be refused at once.
 */
using System.Collections.Generic;
using System.Linq;
using TCSConfigurator.Logic.Communication;
using Xunit;

namespace TCSConfigurator.Tests
{
    public class FirmwareTests
    {
        [Fact]
        public void ImageUploadsToUnitWithProgress()
        {
            var image = Enumerable.Range(0, 384).Select(i => (byte)(i * 7)).ToArray();
            var progress = new List<int>();

            Assert.True(SerialManagerV3.UpdateFirmware(image, (percent, text) => progress.Add(percent)));
            Assert.Equal(100, progress.Last());
            // Besides the final 100, a report of 33 is expected somewhere during the upload.
            Assert.Contains(33, progress);
        }

        [Fact]
        public void WrongLengthImageIsRefusedBeforeBootloader()
        {
            var reports = new List<string>();

            Assert.False(SerialManagerV3.UpdateFirmware(new byte[200], (percent, text) => reports.Add(percent + " " + text)));
            // The refusal must be the only report, at 0 percent, so nothing else may be reported
            // before the length check.
            Assert.Equal(new[] { "0 Incorrect firmware" }, reports);
        }
    }
}
