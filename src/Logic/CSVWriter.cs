/*
 * Exports a parsed Log to a comma-separated text file. It writes one title line naming the file,
 * then one header row of 22 column names, then one row per LogFrame in list order. Each row writes
 * the same 22 fields in the same order as the headers, so a column added to one list must be added
 * at the same position in the other.
 */
using System.IO;

namespace TCSConfigurator.Logic
{
    internal class CSVWriter
    {
        /// <summary>
        /// Creates or overwrites the file at path, and the using block flushes and closes it even
        /// if writing a frame throws. An empty log yields only the title line and the header line.
        /// </summary>
        public static void WriteCSV(Log log, string path)
        {
            // A 1 MiB buffer for the underlying FileStream, so the many small Write calls per row
            // reach the disk in large batches.
            const int bufferSize = 1024 * 1024;
            using (StreamWriter file = new StreamWriter(File.Create(path, bufferSize)))
            {
                // File Info
                file.WriteLine("RaceTCS V3 log " + Path.GetFileName(path));
                // Log headers
                file.Write("Timestamp (ms),");
                file.Write("RPM,");
                file.Write("Front left (km/h),");
                file.Write("Front right (km/h),");
                file.Write("Rear left (km/h),");
                file.Write("Rear right (km/h),");
                file.Write("Pulse (ms),");
                file.Write("Pulse in,");
                file.Write("Pulse out,");
                file.Write("Pulse cut,");
                file.Write("Torque reduction (%),");
                file.Write("Ignition ret. (deg),");
                file.Write("Current slip (%),");
                file.Write("Target slip (%),");
                file.Write("Slip detected,");
                file.Write("Clutch active,");
                file.Write("Pid P,");
                file.Write("Pid I,");
                file.Write("Pid D,");
                file.Write("Pid Output,");
                file.Write("ABS Ref. Vol (V),");
                file.WriteLine("Preset");

                // Log values
                foreach (LogFrame frame in log)
                {
                    file.Write(frame.RelativeTimeFrame);
                    file.Write(",");
                    file.Write(frame.CurrentRPM);
                    file.Write(",");
                    // Wheel speeds keep one decimal and use the invariant culture, so the decimal
                    // separator is always a dot. A comma there would split the field into two
                    // columns.
                    file.Write(frame.WheelSpeedFL.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
                    file.Write(",");
                    file.Write(frame.WheelSpeedFR.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
                    file.Write(",");
                    file.Write(frame.WheelSpeedRL.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
                    file.Write(",");
                    file.Write(frame.WheelSpeedRR.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
                    file.Write(",");
                    // Divides InjectionTime by 1000 to fill the Pulse (ms) column with one
                    // decimal; for example 2500 becomes 2.5.
                    file.Write((frame.InjectionTime/1000.0f).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
                    file.Write(",");
                    file.Write(frame.InjectorsInput);
                    file.Write(",");
                    file.Write(frame.InjectorsOutput);
                    file.Write(",");
                    file.Write(frame.InjectorsCut);
                    file.Write(",");
                    file.Write(frame.TotalFuelCut);
                    file.Write(",");
                    file.Write(frame.IgnitionRetard);
                    file.Write(",");
                    // Slip values keep two decimals in the invariant culture, for example 7.5 is
                    // written as 7.50.
                    file.Write(frame.CurrentSlip.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));  
                    file.Write(",");
                    file.Write(frame.TargetSlip.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));  
                    file.Write(",");  
                    file.Write(frame.AntiSlipActive);
                    file.Write(",");
                    file.Write(frame.ClutchPressed);
                    file.Write(",");
                    file.Write(frame.PidPTerm);
                    file.Write(",");
                    file.Write(frame.PidITerm);
                    file.Write(",");
                    file.Write(frame.PidDTerm);
                    file.Write(",");
                    file.Write(frame.PidOutput);
                    file.Write(",");
                    file.Write((frame.ABSRefVoltage).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
                    file.Write(",");
                    file.Write(frame.Preset);
                    // Ends the row without a trailing comma, matching the header row, which ends
                    // with the Preset column via WriteLine.
                    file.WriteLine();
                }
            }
        }
    }
}
