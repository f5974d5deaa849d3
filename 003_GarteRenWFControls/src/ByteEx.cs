/*
 * Extension methods on byte and byte[] that forward hex formatting to Int32Ex and size formatting
 * to Int64Ex.
 */
namespace GarteRen.WF.Controls {
    internal static class ByteEx {

        public static string ToHex(this byte value) {
            return Int32Ex.ToHex(value);
        }
        public static string ToHex(this byte value, bool completeZero) {
            return Int32Ex.ToHex(value, completeZero);
        }
        public static string FormatSize(this byte value) {
            // A single byte is always one byte in size, so the value itself is not used.
            return "1 B";
        }
        public static string FormatSize(this byte[] value) {
            return Int64Ex.FormatSize(value.Length);
        }
    }
}
