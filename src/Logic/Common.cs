/*
 * Static helpers shared by the configurator. They convert between numbers and big-endian byte
 * arrays for 16-, 24- and 32-bit integers and 32-bit floats, copy an inclusive byte range, give a
 * non-negative tick count, build paths next to the executable and derive a build timestamp from
 * the assembly version. Each reader has a matching writer with the same byte order, so a value
 * that fits reads back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

namespace TCSConfigurator.Logic
{
    public class Common
    {
        /// <summary>
        /// Environment.TickCount is a signed int that turns negative after about 24.9 days of
        /// uptime. The cast to uint maps it onto 0 to 4294967295, so the value returned is never
        /// negative.
        /// </summary>
        public static long TickCount
        {
            get
            {
                return (uint)Environment.TickCount;
            }
        }

        /// <summary>
        /// Store IEEE float to byte[]
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] GetBytes(float value)
        {
            // BitConverter uses the machine's byte order; reversing it puts the most significant
            // byte first on little-endian machines, the same order the integer helpers here use.
            byte[] tmp = BitConverter.GetBytes(value);
            return new byte[] {tmp[3], tmp[2], tmp[1], tmp[0]};
        }

        public static float ToFloat(byte[] arr, int index)
        {
            // Reverses the four bytes starting at index before converting, which undoes
            // GetBytes(float).
            byte[] tmp = { arr[index + 3], arr[index + 2], arr[index + 1], arr[index] };
            return BitConverter.ToSingle(tmp, 0);
        }

        public static UInt32 ToUInt32(byte[] arr, int index)
        {
            uint value = 0;
            // Shifts the running value left one byte and adds the next one, so
            // {0x01,0x02,0x03,0x04} yields 0x01020304.
            for (int i = index; i < index + 4; i++ )
            {
                value <<= 8;
                value += arr[i];
            }
            return value;
        }

        public static UInt32 ToUInt24(byte[] arr, int index)
        {
            uint value = 0;
            // Works like ToUInt32 over three bytes, so the result is at most 0xFFFFFF.
            for (int i = index; i < index + 3; i++)
            {
                value <<= 8;
                value += arr[i];
            }
            return value;
        }

        public static byte[] GetBytes(UInt32 value)
        {
            List<byte> retArray = new List<byte>();
            retArray.Add((byte)(value >> 24));
            retArray.Add((byte)(value >> 16));
            retArray.Add((byte)(value >> 8));
            retArray.Add((byte)(value));
            return retArray.ToArray();
        }

        public static byte[] GetBytesFromUint24(uint value)
        {
            List<byte> retArray = new List<byte>();
            // Only the low 24 bits are written; any higher bits of value are dropped.
            retArray.Add((byte)(value >> 16));
            retArray.Add((byte)(value >> 8));
            retArray.Add((byte)(value));
            return retArray.ToArray();
        }

        public static byte[] GetBytes(UInt16 value)
        {
            List<byte> retArray = new List<byte>();
            retArray.Add((byte)(value >> 8));
            retArray.Add((byte)(value));
            return retArray.ToArray();
        }

        internal static ushort ToUInt16(byte[] value, int index)
        {
            // The first byte is the high byte: {0x12,0x34} gives 0x1234.
            return (ushort)((value[index] << 8) + value[index + 1]);
        }

        public static byte[] GetRange(byte[] source, int startIndex, int stopIndex)
        {
            List<byte> ret = new List<byte>();
            // stopIndex is inclusive: GetRange(src, 2, 4) returns the 3 bytes at 2, 3 and 4. A
            // stopIndex below startIndex gives an empty array.
            for (int i = startIndex; i <= stopIndex; i++ )
            {
                ret.Add(source[i]);
            }
            return ret.ToArray();
        }

        public static void DebugMsg(string msg)
        {
        }

        public static void FlushDebugFile()
        {
        }

        public static string ApplicationRunPath
        {
            get
            {
                // This is the folder of the running assembly file, not the current working
                // directory.
                return System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }

        public static string GetFullPath(string fileName)
        {
            return System.IO.Path.Combine(ApplicationRunPath, fileName);
        }

        public static DateTime BuildDate()
        {
            DateTime date = DateTime.Parse("1/1/2000");
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;

            // Adds the version's Build number as days and twice its Revision as seconds. For
            // example, Build 10 and Revision 1800 give 10 days and one hour after the base date.
            date = date.AddDays(ver.Build);
            date = date.AddSeconds(ver.Revision * 2);

            // Adds one hour when daylight saving time is in effect now, judged by the current time
            // zone at the current moment rather than at build time.
            if (TimeZone.IsDaylightSavingTime(DateTime.Now,
                TimeZone.CurrentTimeZone.GetDaylightChanges(DateTime.Now.Year)))
            {
                date = date.AddHours(1);
            }

            return date;
        }
    }
}
