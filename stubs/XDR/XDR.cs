// Stand-in for the XDR serialization runtime the message classes were generated against (the
// runtime itself is not available here). A small working replacement written from its callers:
// numbers travel in network byte order, a string carries its UTF-8 byte length (Int32) before its
// bytes, and a nested message travels as a sub-message, without its id header.
using System;
using System.IO;
using System.Text;

namespace XDR
{
	public abstract class IMessage
	{
		public abstract int GetID();
		public abstract string GetName();
		public abstract int GetLength();
		public abstract void Save(BinaryWriter stream);
		public abstract void Load(BinaryReader stream);
		public abstract void SetSubMessageFlag(bool bSubMessageFlag);
		public abstract bool GetSubMessageFlag();
	}

	public class XDRException : Exception
	{
		public XDRException(string message) : base(message)
		{
		}
	}
}

namespace XDR.Translator
{
	public static class Serializer
	{
		// Writes the bytes of a number most significant first, whatever the machine's order.
		static void SaveBytes(BinaryWriter stream, byte[] bytes)
		{
			if (BitConverter.IsLittleEndian)
				Array.Reverse(bytes);
			stream.Write(bytes);
		}

		static byte[] Read(BinaryReader stream, int count)
		{
			byte[] bytes = stream.ReadBytes(count);
			if (bytes.Length != count)
				throw new XDRException("Serializer - unexpected end of stream");
			return bytes;
		}

		static byte[] LoadBytes(BinaryReader stream, int count)
		{
			byte[] bytes = Read(stream, count);
			if (BitConverter.IsLittleEndian)
				Array.Reverse(bytes);
			return bytes;
		}

		public static int GetBooleanLength(bool value) { return 1; }
		public static int GetByteLength(byte value) { return 1; }
		public static int GetSByteLength(sbyte value) { return 1; }
		public static int GetUShortLength(ushort value) { return 2; }
		public static int GetIntLength(int value) { return 4; }
		public static int GetUIntLength(uint value) { return 4; }
		public static int GetLongLength(long value) { return 8; }
		public static int GetULongLength(ulong value) { return 8; }
		public static int GetFloatLength(float value) { return 4; }
		public static int GetDoubleLength(double value) { return 8; }

		public static void SaveBoolean(BinaryWriter stream, bool value) { stream.Write((byte)(value ? 1 : 0)); }
		public static void SaveByte(BinaryWriter stream, byte value) { stream.Write(value); }
		public static void SaveSByte(BinaryWriter stream, sbyte value) { stream.Write(value); }
		public static void SaveUShort(BinaryWriter stream, ushort value) { SaveBytes(stream, BitConverter.GetBytes(value)); }
		public static void SaveInt(BinaryWriter stream, int value) { SaveBytes(stream, BitConverter.GetBytes(value)); }
		public static void SaveUInt(BinaryWriter stream, uint value) { SaveBytes(stream, BitConverter.GetBytes(value)); }
		public static void SaveLong(BinaryWriter stream, long value) { SaveBytes(stream, BitConverter.GetBytes(value)); }
		public static void SaveULong(BinaryWriter stream, ulong value) { SaveBytes(stream, BitConverter.GetBytes(value)); }
		public static void SaveFloat(BinaryWriter stream, float value) { SaveBytes(stream, BitConverter.GetBytes(value)); }
		public static void SaveDouble(BinaryWriter stream, double value) { SaveBytes(stream, BitConverter.GetBytes(value)); }

		public static bool LoadBoolean(BinaryReader stream) { return LoadByte(stream) != 0; }
		public static byte LoadByte(BinaryReader stream) { return LoadBytes(stream, 1)[0]; }
		public static sbyte LoadSByte(BinaryReader stream) { return (sbyte)LoadByte(stream); }
		public static ushort LoadUShort(BinaryReader stream) { return BitConverter.ToUInt16(LoadBytes(stream, 2), 0); }
		public static int LoadInt(BinaryReader stream) { return BitConverter.ToInt32(LoadBytes(stream, 4), 0); }
		public static uint LoadUInt(BinaryReader stream) { return BitConverter.ToUInt32(LoadBytes(stream, 4), 0); }
		public static long LoadLong(BinaryReader stream) { return BitConverter.ToInt64(LoadBytes(stream, 8), 0); }
		public static ulong LoadULong(BinaryReader stream) { return BitConverter.ToUInt64(LoadBytes(stream, 8), 0); }
		public static float LoadFloat(BinaryReader stream) { return BitConverter.ToSingle(LoadBytes(stream, 4), 0); }
		public static double LoadDouble(BinaryReader stream) { return BitConverter.ToDouble(LoadBytes(stream, 8), 0); }

		// A null string travels as an empty one.
		public static int GetStringLength(string value, string encoding)
		{
			return 4 + (value == null ? 0 : Encoding.GetEncoding(encoding).GetByteCount(value));
		}

		public static void SaveString(BinaryWriter stream, string value, string encoding)
		{
			byte[] bytes = value == null ? new byte[0] : Encoding.GetEncoding(encoding).GetBytes(value);
			SaveInt(stream, bytes.Length);
			stream.Write(bytes);
		}

		public static string LoadString(BinaryReader stream, string encoding)
		{
			byte[] bytes = Read(stream, Math.Max(LoadInt(stream), 0));
			return Encoding.GetEncoding(encoding).GetString(bytes);
		}

		public static int GetMessageLength(IMessage message)
		{
			message.SetSubMessageFlag(true);
			return message.GetLength();
		}

		public static void SaveMessage(BinaryWriter stream, IMessage message)
		{
			message.SetSubMessageFlag(true);
			message.Save(stream);
		}

		public static void LoadMessage(BinaryReader stream, IMessage message)
		{
			message.SetSubMessageFlag(true);
			message.Load(stream);
		}
	}
}
