// Stand-in for the traction-control unit at the other end of the USB link (a device, not
// rebuilt): it answers the program's frames from its own settings memory, streams log frames from
// a simple simulated drive and takes firmware images in its bootloader.
using System;
using System.Collections.Generic;
using System.Linq;

namespace FTD2XX_NET
{
    internal static class Unit
    {
        public const uint LocId = 0x1011;
        public const string Description = "V3";
        const int DefaultFirmware = 20261101;
        const byte Ack = 0x79;
        const byte Nack = 0x1F;
        const int SettingsChunkSize = 24;
        const int LogFrameInterval = 20;
        const int LogStreamTime = 500;

        static readonly object sync = new object();
        static readonly Queue<byte> output = new Queue<byte>();
        static readonly byte[] memory = new byte[424];
        static readonly byte[] crcTable = CreateCrcTable();
        static readonly int startTick = Environment.TickCount;
        static int logStreamUntil;
        static int lastLogFrame;
        const int ActivePreset = 1;

        enum BootState { Off, AwaitKey, Blocks }
        static BootState boot = BootState.Off;
        static readonly List<byte> image = new List<byte>();

        static Unit()
        {
            memory[0] = 1;
            memory[21] = 0x84;
            memory[22] = 0x21;
        }

        /// <summary>
        /// Presence is read from TCS_UNIT_DETACHED on every access, so the unit can appear or
        /// vanish between any two calls. With a real unit, presence follows its USB connection
        /// instead.
        /// </summary>
        public static bool Attached
        {
            get
            {
                var detached = Environment.GetEnvironmentVariable("TCS_UNIT_DETACHED");
                return string.IsNullOrEmpty(detached) || detached == "0";
            }
        }

        static int Firmware
        {
            get
            {
                int version;
                return int.TryParse(Environment.GetEnvironmentVariable("TCS_UNIT_FIRMWARE"), out version) ? version : DefaultFirmware;
            }
        }

        public static int Available
        {
            get
            {
                lock (sync)
                {
                    StreamLogFrames();
                    return output.Count;
                }
            }
        }

        /// <summary>
        /// Log frames are created only when Available or Send polls, based on the time elapsed
        /// since the last frame. Bytes from a real device arrive in the receive queue on their own.
        /// </summary>
        public static int Send(byte[] buffer, int count)
        {
            lock (sync)
            {
                StreamLogFrames();
                int n = 0;
                while (n < count && output.Count > 0)
                    buffer[n++] = output.Dequeue();
                return n;
            }
        }

        public static void ClearOutput()
        {
            lock (sync)
                output.Clear();
        }

        /// <summary>
        /// One Write call of the program: a request frame (C1, command, data count, data), or a
        /// piece of the bootloader exchange.
        /// </summary>
        public static void Receive(byte[] data)
        {
            lock (sync)
            {
                if (data.SequenceEqual(new byte[] { 0xC1, 0xAA, 0 }))
                {
                    boot = BootState.AwaitKey;
                    image.Clear();
                    output.Enqueue(Ack);
                }
                else if (boot == BootState.AwaitKey)
                {
                    boot = data.SequenceEqual(new byte[] { 0xFE, 0xED, 0xDE, 0xAD }) ? BootState.Blocks : BootState.Off;
                    output.Enqueue(boot == BootState.Blocks ? Ack : Nack);
                }
                else if (boot == BootState.Blocks && data.Length == 128)
                {
                    image.AddRange(data);
                    output.Enqueue(Ack);
                }
                else if (boot == BootState.Blocks)
                {
                    boot = BootState.Off;
                    output.Enqueue(data.Length == 1 && image.Count > 0 && data[0] == Crc(image.ToArray(), image.Count) ? Ack : Nack);
                }
                else if (data.Length >= 3 && data[0] == 0xC1 && data.Length >= 3 + data[2])
                {
                    Answer(data[1], data.Skip(3).Take(data[2]).ToArray());
                }
            }
        }

        static void Answer(byte command, byte[] p)
        {
            switch (command)
            {
                case 0x06:
                    int v = Firmware;
                    Frame(command, (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
                    break;
                case 0x02:
                    int address = (p[0] << 8) | p[1];
                    Frame(command, new[] { p[0], p[1] }.Concat(memory.Skip(address).Take(p[2])).ToArray());
                    break;
                case 0x03:
                    Array.Copy(p, 2, memory, (p[0] << 8) | p[1], p.Length - 2);
                    Frame(command, p);
                    break;
                case 0x10:
                    Frame(command, new[] { p[0] }.Concat(memory.Skip(p[0] * SettingsChunkSize).Take(SettingsChunkSize)).ToArray());
                    break;
                case 0x11:
                    Array.Copy(p, 1, memory, p[0] * SettingsChunkSize, p.Length - 1);
                    Frame(command, p[0]);
                    break;
                case 0x12:
                    Frame(command, Crc(memory, memory.Length));
                    break;
                case 0x13:
                    Frame(command, (byte)(p[0] == Crc(memory, memory.Length) ? 0 : 1));
                    break;
                case 0x05:
                case 0x07:
                case 0x0B:
                    Frame(command);
                    break;
                case 0x08:
                    int now = Environment.TickCount;
                    if (now - logStreamUntil > 0)
                        lastLogFrame = now - LogFrameInterval;
                    logStreamUntil = now + LogStreamTime;
                    break;
            }
        }

        /// <summary>
        /// C1, command, n, the n-1 data bytes, then the CRC of everything before it.
        /// </summary>
        static void Frame(byte command, params byte[] data)
        {
            var frame = new List<byte> { 0xC1, command, (byte)(data.Length + 1) };
            frame.AddRange(data);
            frame.Add(Crc(frame.ToArray(), frame.Count));
            frame.ForEach(output.Enqueue);
        }

        /// <summary>
        /// Queues a log frame for every 20 ms tick that has passed while the stream is on.
        /// </summary>
        static void StreamLogFrames()
        {
            int now = Environment.TickCount;
            while (now - (lastLogFrame + LogFrameInterval) >= 0 && logStreamUntil - (lastLogFrame + LogFrameInterval) >= 0)
            {
                lastLogFrame += LogFrameInterval;
                var payload = LogPayload(lastLogFrame);
                var frame = new List<byte> { 0xC1, 0x08, (byte)(payload.Length + 2) };
                frame.AddRange(payload);
                frame.Add(Crc(frame.ToArray(), frame.Count, 2));
                frame.Add(Crc(frame.ToArray(), frame.Count));
                frame.ForEach(output.Enqueue);
            }
        }

        /// <summary>
        /// The payload layout of the program's LogFrame, from a drive that repeats every 20 s:
        /// speed and rpm rising, the rear wheels 5 % faster, a fuel cut every other half second.
        /// </summary>
        static byte[] LogPayload(int tick)
        {
            int t = (tick - startTick) % 20000;
            int front = t / 12;
            int rear = front * 105 / 100;
            int slip = front == 0 ? 100 : rear * 100 / front;
            int cut = (t / 500) % 2 == 0 ? 0x01 : 0x00;
            int pidP = (slip - 100) * 5;
            int pidI = t / 100;
            return new[] { (byte)tick }
                .Concat(Words(1000 + t / 4, front, front, rear, rear, 2500 + t / 10))
                .Concat(new byte[] { 0x0F, (byte)(0x0F & ~cut), (byte)cut, (byte)(cut * 25), 0 })
                .Concat(Words(slip, 110))
                .Concat(new byte[] { (byte)cut, (byte)(t < 1000 ? 1 : 0) })
                .Concat(Words(pidP, pidI, 0, pidP + pidI))
                .Concat(new[] { memory[1], (byte)ActivePreset })
                .ToArray();
        }

        /// <summary>
        /// Each value as two big-endian bytes.
        /// </summary>
        static IEnumerable<byte> Words(params int[] values)
        {
            return values.SelectMany(word => new[] { (byte)(word >> 8), (byte)word });
        }

        static byte[] CreateCrcTable()
        {
            var table = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                byte a = (byte)i;
                for (int bit = 0; bit < 8; bit++)
                    a = (byte)(((a & 1) != 0 ? a ^ 0x91 : a) >> 1);
                table[i] = a;
            }
            return table;
        }

        /// <summary>
        /// The CRC over every step-th byte below length; log frames carry one over the even bytes.
        /// </summary>
        static byte Crc(byte[] data, int length, int step = 1)
        {
            byte crc = 0;
            for (int i = 0; i < length; i += step)
                crc = crcTable[crc ^ data[i]];
            return crc;
        }
    }
}
