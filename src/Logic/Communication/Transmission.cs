/*
 * Holds one frame as raw bytes and reads its command from the second byte, with typed accessors
 * for memory-read replies. Frames built with setId take an increasing number from a static
 * counter, which SerialCommunicationV3 uses for the copies it queues.
 */
using System;

namespace TCSConfigurator.Logic.Communication
{
	public class Transmission : IEquatable<Transmission>
	{
		public byte[] ReceivedBytes { get; set; }
		public int TransmissionId { get; private set; }
		public bool Received;
		public CommandType Command;
		public long Time;
		static int transmissionId = 0;

		/// <summary>
		/// Frames shorter than 2 bytes are marked CommandError. Only setId consumes a number, so
		/// copies built without it keep TransmissionId 0.
		/// </summary>
		public Transmission(byte[] rxBuffer, bool setId = false)
		{
			Time = Common.TickCount;
			ReceivedBytes = rxBuffer;
			Received = true;
			if (rxBuffer.Length >= 2)
				Command = (CommandType)rxBuffer[1];
			else
				Command = CommandType.CommandError;
			if (setId)
			{
				TransmissionId = transmissionId;
				transmissionId++;
			}
		}

		/// <summary>
		/// Leaves ReceivedBytes null and Command at its default value.
		/// </summary>
		public Transmission()
		{
			Received = false;
		}

		/// <summary>
		/// Compares byte contents only, ignoring command, time and id; a null argument gives false.
		/// </summary>
		public bool Equals(Transmission other)
		{
			if (other == null)
				return false;
			if (ReceivedBytes.Length != other.ReceivedBytes.Length)
				return false;
			for (int i = 0; i < ReceivedBytes.Length; i++)
				if (ReceivedBytes[i] != other.ReceivedBytes[i])
					return false;
			return true;
		}

		public void Print()
		{
			for (int i = 0; i < ReceivedBytes.Length; i++)
			{
			}
		}

		/// <summary>
		/// If datatype is int32, returns the int32 value
		/// </summary>
		public int SettingInt32
		{
			get
			{
				// Each accessor returns its type's MinValue unless the frame is a memory read; the
				// value starts at byte 2.
				if (Command != CommandType.CommandReadMemory)
					return int.MinValue;
				return (int)Common.ToUInt32(this.ReceivedBytes, 2);
			}
		}

		/// <summary>
		/// If datatype is float, returns the float value
		/// </summary>
		public float SettingFloat
		{
			get
			{
				if (Command != CommandType.CommandReadMemory)
					return float.MinValue;
				return Common.ToFloat(this.ReceivedBytes, 2);
			}
		}

		/// <summary>
		/// If datatype is int8, returns the int8 value.
		/// </summary>
		public int SettingInt8
		{
			get
			{
				if (Command != CommandType.CommandReadMemory)
					return int.MinValue;
				return (sbyte)ReceivedBytes[2];
			}
		}
	}
}
