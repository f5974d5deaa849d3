namespace GarteRen.WF.Controls.Collections {
    internal static class ArrayEx {
        /// <summary>
        /// The values of a nullable byte array, with 0 for null; a null array gives null.
        /// </summary>
        internal static byte[] Convert(byte?[] value) {
            if (value == null)
                return null;
            byte[] result = new byte[value.Length];
            for (int i = 0; i < value.Length; i++)
                result[i] = value[i] ?? 0;
            return result;
        }
    }
}
