/*
 * Converts primitive values, decimals and DateTime to and from raw bytes and to and from blocks of
 * unmanaged memory. Each public ToIntPtr overload first turns its value into bytes, using
 * BitConverter or the decimal packer. The private ToIntPtr then allocates a global block and
 * copies those bytes into it. Each matching To... reader copies a fixed count of bytes back out
 * through GetBytes and decodes them the same way. Decimals use one 16-byte layout shared by the
 * stream-based and the hand-packed methods, so either writer pairs with either reader.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace GarteRen.WF {
    internal static class BitConverterEx {

        // P/Invoke convenience functions:
        private static IntPtr ToIntPtr(byte[] value, int typeSize) {
            // Allocates typeSize bytes and copies all of value to the start of the block. The
            // caller owns the block and releases it with Marshal.FreeHGlobal, since nothing in
            // this class frees it.
            IntPtr ptr = Marshal.AllocHGlobal(typeSize);
            Marshal.Copy(value, 0, ptr, value.Length);
            return ptr;
        }
        private static byte[] GetBytes(IntPtr p, int typeSize) {
            // Copies exactly typeSize bytes starting at p, so p must point to at least that many
            // readable bytes.
            byte[] ret = new byte[typeSize];
            Marshal.Copy(p, ret, 0, ret.Length);
            return ret;
        }

        /// <summary>
        /// These are marshaled sizes, not managed sizes: bool marshals as a 4-byte Win32 BOOL and
        /// char as 1 byte. That is why the char overloads below use SIZE_OF_INT16 instead.
        /// </summary>
        public static readonly int SIZE_OF_BOOLEAN = Marshal.SizeOf(typeof(bool));
        public static readonly int SIZE_OF_CHAR = Marshal.SizeOf(typeof(char));
        public static readonly int SIZE_OF_DOUBLE = Marshal.SizeOf(typeof(double));
        public static readonly int SIZE_OF_SINGLE = Marshal.SizeOf(typeof(float));
        public static readonly int SIZE_OF_INT16 = Marshal.SizeOf(typeof(Int16));
        public static readonly int SIZE_OF_INT32 = Marshal.SizeOf(typeof(Int32));
        public static readonly int SIZE_OF_INT64 = Marshal.SizeOf(typeof(Int64));
        public static readonly int SIZE_OF_UINT16 = Marshal.SizeOf(typeof(UInt16));
        public static readonly int SIZE_OF_UINT32 = Marshal.SizeOf(typeof(UInt32));
        public static readonly int SIZE_OF_UINT64 = Marshal.SizeOf(typeof(UInt64));
        public static readonly int SIZE_OF_DECIMAL = Marshal.SizeOf(typeof(decimal));
        public static readonly int SIZE_OF_BYTE = Marshal.SizeOf(typeof(Byte));

        // Writes a decimal as a byte array:
        public static byte[] DecimalToBytes(decimal d) {
            using (MemoryStream ms = new MemoryStream()) {
                // BinaryWriter writes the four 32-bit parts of the decimal little-endian, 16 bytes
                // in all, which is the same layout DecimalToBytesFast builds by hand.
                BinaryWriter w = new BinaryWriter(ms);
                w.Write(d);
                return ms.ToArray();
            }
        }

        // Writes a decimal as a byte array:
        public static byte[] DecimalToBytesFast(decimal d) {
            byte[] buffer = new byte[16];
            // GetBits returns lo, mid, hi and flags, where flags holds the sign bit and the scale
            // in bits 16 to 23. Each int is split into four bytes, least significant first.
            // Example: 1.5m gives {15, 0, 0, 0x00010000}, so buffer[0] is 15, buffer[14] is 1 and
            // every other byte is 0.
            int[] bits = decimal.GetBits(d);
            buffer[0] = (byte)bits[0];
            buffer[1] = (byte)(bits[0] >> 8);
            buffer[2] = (byte)(bits[0] >> 16);
            buffer[3] = (byte)(bits[0] >> 24);
            buffer[4] = (byte)bits[1];
            buffer[5] = (byte)(bits[1] >> 8);
            buffer[6] = (byte)(bits[1] >> 16);
            buffer[7] = (byte)(bits[1] >> 24);
            buffer[8] = (byte)bits[2];
            buffer[9] = (byte)(bits[2] >> 8);
            buffer[10] = (byte)(bits[2] >> 16);
            buffer[11] = (byte)(bits[2] >> 24);
            buffer[12] = (byte)bits[3];
            buffer[13] = (byte)(bits[3] >> 8);
            buffer[14] = (byte)(bits[3] >> 16);
            buffer[15] = (byte)(bits[3] >> 24);
            return buffer;
        }

        // Reads a byte array as a decimal:
        public static decimal BytesToDecimal(byte[] buffer) {
            // Only the first 16 bytes are read; a shorter buffer makes ReadDecimal throw
            // EndOfStreamException.
            using (MemoryStream ms = new MemoryStream(buffer)) {
                BinaryReader r = new BinaryReader(ms);
                return r.ReadDecimal();
            }
        }

        // Reads a byte array as a decimal:
        public static decimal BytesToDecimalFast(byte[] buffer) {
            Int32 n0, n1, n2, n3;

            // Rebuilds each int little-endian from four bytes, the inverse of DecimalToBytesFast.
            // The buffer needs at least 16 bytes, and any beyond that are ignored.
            n0 = (((Int32)buffer[0]) |
                ((Int32)buffer[1] << 8) |
                ((Int32)buffer[2] << 16) |
                ((Int32)buffer[3] << 24));

            n1 = (((Int32)buffer[4]) |
                ((Int32)buffer[5] << 8) |
                ((Int32)buffer[6] << 16) |
                ((Int32)buffer[7] << 24));

            n2 = (((Int32)buffer[8]) |
                ((Int32)buffer[9] << 8) |
                ((Int32)buffer[10] << 16) |
                ((Int32)buffer[11] << 24));

            n3 = (((Int32)buffer[12]) |
                ((Int32)buffer[13] << 8) |
                ((Int32)buffer[14] << 16) |
                ((Int32)buffer[15] << 24));

            // The decimal constructor throws ArgumentException for a flags int with a scale above
            // 28 or with unused bits set.
            return new decimal(new Int32[4] {n0, n1, n2, n3} );
        }

        // Encodes conventional value types as a pointer:
        public static IntPtr ToIntPtr(bool value) { return ToIntPtr(BitConverter.GetBytes(value), SIZE_OF_BOOLEAN); }
        /// <summary>
        /// BitConverter.GetBytes(char) yields two UTF-16 bytes, so the block is sized as an Int16
        /// rather than by the 1-byte marshaled char.
        /// </summary>
        public static IntPtr ToIntPtr(char value) { return ToIntPtr(BitConverter.GetBytes(value), SIZE_OF_INT16); }
        public static IntPtr ToIntPtr(double value) { return ToIntPtr(BitConverter.GetBytes(value), SIZE_OF_DOUBLE); }
        public static IntPtr ToIntPtr(float value) { return ToIntPtr(BitConverter.GetBytes(value), SIZE_OF_SINGLE); }
        public static IntPtr ToIntPtr(Int16 value) { return ToIntPtr(BitConverter.GetBytes(value), SIZE_OF_INT16); }
        public static IntPtr ToIntPtr(Int32 value) { return ToIntPtr(BitConverter.GetBytes(value), SIZE_OF_INT32); }
        public static IntPtr ToIntPtr(Int64 value) { return ToIntPtr(BitConverter.GetBytes(value), SIZE_OF_INT64); }
        public static IntPtr ToIntPtr(UInt16 value) { return ToIntPtr(BitConverter.GetBytes(value), SIZE_OF_UINT16); }
        public static IntPtr ToIntPtr(UInt32 value) { return ToIntPtr(BitConverter.GetBytes(value), SIZE_OF_UINT32); }
        public static IntPtr ToIntPtr(UInt64 value) { return ToIntPtr(BitConverter.GetBytes(value), SIZE_OF_UINT64); }
        /// <summary>
        /// Packs the decimal into the 16-byte layout that ToDecimal reads back.
        /// </summary>
        public static IntPtr ToIntPtr(decimal value) { return ToIntPtr(DecimalToBytesFast(value), SIZE_OF_DECIMAL); }
        /// <summary>
        /// Stored as the Int64 from ToBinary, which keeps the DateTimeKind; ToDateTime reverses it
        /// with FromBinary.
        /// </summary>
        public static IntPtr ToIntPtr(DateTime value) { return ToIntPtr(value.ToBinary()); }
        /// <summary>
        /// Widened to Int16, so the block holds two bytes; ToByte reads them back the same way.
        /// </summary>
        public static IntPtr ToIntPtr(Byte value) { return ToIntPtr((Int16)value); }
        /// <summary>
        /// The block is exactly as long as the array; reading it back needs ToBytes with that same
        /// length.
        /// </summary>
        public static IntPtr ToIntPtr(byte[] value) { return ToIntPtr(value, SIZE_OF_BYTE * value.Length); }

        // Decodes conventional value types from a pointer:
        public static bool ToBoolean(IntPtr p) { return BitConverter.ToBoolean(GetBytes(p, SIZE_OF_BOOLEAN), 0); }
        public static char ToChar(IntPtr p) { return BitConverter.ToChar(GetBytes(p, SIZE_OF_INT16),0); }
        public static double ToDouble(IntPtr p) { return BitConverter.ToDouble(GetBytes(p, SIZE_OF_DOUBLE), 0); }
        public static float ToSingle(IntPtr p) { return BitConverter.ToSingle(GetBytes(p, SIZE_OF_SINGLE), 0); }
        public static Int16 ToInt16(IntPtr p) { return BitConverter.ToInt16(GetBytes(p, SIZE_OF_INT16), 0); }
        public static Int32 ToInt32(IntPtr p) { return BitConverter.ToInt32(GetBytes(p, SIZE_OF_INT32), 0); }
        public static Int64 ToInt64(IntPtr p) { return BitConverter.ToInt64(GetBytes(p, SIZE_OF_INT64), 0); }
        public static UInt16 ToUInt16(IntPtr p) { return BitConverter.ToUInt16(GetBytes(p, SIZE_OF_UINT16), 0); }
        public static UInt32 ToUInt32(IntPtr p) { return BitConverter.ToUInt32(GetBytes(p, SIZE_OF_UINT32), 0); }
        public static UInt64 ToUInt64(IntPtr p) { return BitConverter.ToUInt64(GetBytes(p, SIZE_OF_UINT64), 0); }
        public static decimal ToDecimal(IntPtr p) { return BytesToDecimalFast(GetBytes(p, SIZE_OF_DECIMAL)); }
        public static DateTime ToDateTime(IntPtr p) { return DateTime.FromBinary(ToInt64(p)); }
        /// <summary>
        /// Convert.ToByte throws OverflowException if the stored Int16 is outside 0 to 255.
        /// </summary>
        public static Byte ToByte(IntPtr p) { return Convert.ToByte(ToInt16(p)); }
        /// <summary>
        /// The length is not stored in the block, so the caller must supply it.
        /// </summary>
        public static byte[] ToBytes(IntPtr p, int length) { return GetBytes(p, length); }
    }
}
