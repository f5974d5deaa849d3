#region Project Reference / NameSpace

using System;

namespace GarteRen.WF.Controls {
#endregion

	/// <summary>
	/// Reference http://stackoverflow.com/questions/1214079/converting-hex-to-decimal-net#answers
	/// </summary>
	internal static class DecimalEx {
		#region Bit masks

		private const int SIGN_MASK = unchecked((int) 0x80000000);
		private const int SCALE_MASK = 0x00FF0000;

		#endregion

		#region Constants

		public const char HEX_DECIMAL_SEPARATOR = '.';

		#endregion

		#region Private Base Support Methods

		private static byte[] DecodeHexString(string hexValue) {
			string str = DiscardWhiteSpaces(hexValue, 0, hexValue.Length);

			if (str.Length % 2 > 0)
				str = "0" + str;

			string inputBuffer = str;

			uint num = (uint) inputBuffer.Length/2;

			byte[] buffer = new byte[(int) num];

			int index = 0;

			for (int i = 0; i < num; i++) {
				buffer[i] = (byte) ((HexToByte(inputBuffer[index])*0x10) + HexToByte(inputBuffer[index + 1]));

				index += 2;
			}

			return buffer;
		}

		private static string DiscardWhiteSpaces(string inputBuffer, int inputOffset, int inputCount) {
			int num2;
			int num3 = 0;
			for (num2 = 0; num2 < inputCount; num2++) {
				if (char.IsWhiteSpace(inputBuffer[inputOffset + num2]))
					num3++;
			}

			char[] chArray = new char[inputCount - num3];
			num3 = 0;

			for (num2 = 0; num2 < inputCount; num2++) {
				if (!char.IsWhiteSpace(inputBuffer[inputOffset + num2]))
					chArray[num3++] = inputBuffer[inputOffset + num2];
			}

			return new string(chArray);
		}

		private static byte HexToByte(char value) {
			if ((value <= '9') && (value >= '0'))
				return (byte) (value - '0');

			if ((value >= 'a') && (value <= 'f'))
				return (byte) ((value - 'a') + 10);

			if ((value >= 'A') && (value <= 'F'))
				return (byte) ((value - 'A') + 10);

			throw new FormatException();
		}


		private static char ByteToHex(byte value) {
			if (value < 10)
				return (char) (value + 48);

			return (char) ((value - 10) + 65);
		}

		/// <summary>
		/// Multiplies the fractional part by the base to calculate its digits
		/// </summary>
		/// <param name="fractionalPart"></param>
		/// <param name="fromBase"></param>
		/// <param name="maxCount"></param>
		/// <returns></returns>
		private static byte[] MultiplyFractionalPart(this decimal fractionalPart, int fromBase, byte maxCount) {
			if (fractionalPart < decimal.Zero && fractionalPart >= decimal.One)
				throw new ArgumentOutOfRangeException("fractionalPart");

			switch (fromBase) {
				case 2:
				case 8:
				case 10:
				case 16:

					var temp = fractionalPart;
					var prevVal = temp;

					var output = new byte[maxCount];

					for (int i = 0; i < output.Length; i++) {
						var calcValue = temp*fromBase;

						output[i] = (byte) decimal.Truncate(calcValue);

						temp = calcValue - output[i];

						if (temp == decimal.Zero) {
							Array.Resize(ref output, i + 1);
							break;
						}

						if (i > 0 && temp == prevVal) {
							Array.Resize(ref output, i + 1);
							break;
						}

						prevVal = temp;
					}

					return output;
			}

			throw new ArgumentException(EnvironmentEx.GetResourceString("Arg_InvalidBase"));
		}

		#endregion

		#region Private Support Methods

		/// <summary>
		/// Get a hexdecimal representation of the decimal value
		/// </summary>
		/// <param name="value"></param>
		/// <param name="removeLeadingZeros"></param>
		/// <returns></returns>
		internal static string ToHexDecimal(this decimal value, bool removeLeadingZeros) {
			// Get the bits that make up the decimal
			var bits = decimal.GetBits(value);

			// Format: Last Bit to First Bit
			var result = String.Format("{0:X8}{1:X8}{2:X8}{3:X8}", (uint) bits[3], (uint) bits[2], (uint) bits[1], (uint) bits[0]);

			if (removeLeadingZeros) {
				result = result.TrimStart('0');

				if (result == "")
					result = "0";
			}

			return result;
		}

		/// <summary>
		/// Get a decimal value from a hexdecimal
		/// </summary>
		/// <param name="hexValue"></param>
		/// <returns></returns>
		internal static decimal FromHexDecimal(string hexValue) {
			var decodedHex = DecodeHexString(hexValue);

			Array.Reverse(decodedHex);

			if (decodedHex.Length < 16)
				Array.Resize(ref decodedHex, 16);

			return BitConverterEx.BytesToDecimalFast(decodedHex);
		}

		/// <summary>
		/// Gets whether the decimal value is negative
		/// </summary> 
		/// <param name="value"></param>
		/// <returns></returns>
		public static bool IsNegative(this decimal value) {
			// If bit 32 is 1, the value is negative, otherwise the value is positive
			// their are four integers making the decimal value, so get all decimals
			// and check the 4th value's 32nd bit
			return (decimal.GetBits(value)[3] & SIGN_MASK) == SIGN_MASK;
		}

		/// <summary> 
		/// Returns the absolute value of a decimal value 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		internal static decimal Abs(this decimal value) {
			// Get the bits that make up the decimal
			var bits = decimal.GetBits(value);

			// Mask the values so that they are a positive value
			bits[3] = bits[3] & int.MaxValue;

			// Create a new decimal from the values
			return new decimal(bits);
		}

		/// <summary> 
		/// Returns the scale of the decimal value 
		/// </summary> 
		/// <param name="value"></param>
		/// <returns></returns>
		public static byte GetScale(this decimal value) {
			// Get the bits that make up the decimal
			var bits = decimal.GetBits(value);

			// Shift the right 16 bits to determine the scale factor
			return (byte) ((bits[3] & SCALE_MASK) >> 16);
		}

		/// <summary>
		/// Reduces the number of digits after the decimal point to the specified scale
		/// </summary> 
		/// <param name="value"></param>
		/// <param name="digits"></param> 
		/// <returns></returns>
		public static decimal AdjustScale(this decimal value, int digits) {
			return AdjustScale(value, digits, false);
		}

		/// <summary>
		/// Reduces the number of digits after the decimal point to the specified scale
		/// </summary>
		/// <param name="value"></param>
		/// <param name="digits"></param> 
		/// <param name="round"></param> 
		/// <returns></returns>
		public static decimal AdjustScale(this decimal value, int digits, bool round) {
			if (digits < 0 || digits > 28)
				throw new ArgumentOutOfRangeException("digits", EnvironmentEx.GetResourceString("ArgumentOutOfRange_DecimalScale"));

			var currentDigits = GetScale(value);

			if (currentDigits == digits)
				return value;

			if (currentDigits != digits)
				digits = digits - currentDigits;

			return System.Data.SqlTypes.SqlDecimal.AdjustScale(value, digits, round).Value;
		}

		/// <summary>
		/// Converts a decimal value to its hexadecimal form
		/// </summary> 
		/// <param name="value"></param>
		/// <returns></returns>
		public static string ToHex(this decimal value) {
			return ToHex(value, true);
		}

		/// <summary> 
		/// Converts a decimal value to its hexadecimal form
		/// </summary>
		/// <param name="value"></param>
		/// <param name="removeLeadingZeros"></param> 
		/// <returns></returns>
		public static string ToHex(this decimal value, bool removeLeadingZeros) {
			decimal curVal = value;

			// Get the hex value of the number
			var bits = decimal.GetBits(curVal);
				// bits[2,1,0] = Whole (posative), bits[3] = exp, sign, & reserved

			var negVal = (bits[3] & SIGN_MASK) == SIGN_MASK;

			if (negVal) {
				curVal = decimal.Negate(curVal);
				bits = decimal.GetBits(curVal);
			}

			// Get the partial factional hex value
			byte exp = (byte) ((bits[3] & SCALE_MASK) >> 16);

			var fractVal = "";

			if (exp > 0) {
				var whole = decimal.Truncate(curVal);
				var fract = curVal - whole;

				bits = decimal.GetBits(whole);

				if (fract > decimal.Zero) {
					var calc = "";

					foreach (var calcVal in MultiplyFractionalPart(fract, 16, 20))
						calc += ByteToHex(calcVal).ToString();

					fractVal = HEX_DECIMAL_SEPARATOR + calc;
				}
			}

			// Get return value
			var result = string.Format("{0:X8}{1:X8}{2:X8}{3}", (uint) bits[2], (uint) bits[1], (uint) bits[0], fractVal);

			if (removeLeadingZeros) {
				result = result.TrimStart('0');

				if (result == "")
					result = "0";
				else if (result.StartsWith(HEX_DECIMAL_SEPARATOR.ToString()))
					result = "0" + result;
			}

			if (negVal)
				result = "-" + result;

			return result;
		}

		/// <summary>
		/// Converts a hexadecimal value to its decimal form
		/// </summary> 
		/// <param name="hexValue"></param>
		/// <returns></returns>
		public static decimal FromHex(string hexValue) {
			hexValue = DiscardWhiteSpaces(hexValue, 0, hexValue.Length);

			var values = hexValue.Split(HEX_DECIMAL_SEPARATOR);

			if (values.Length > 2)
				throw new ArgumentOutOfRangeException("hexValue");

			// Get the hexadecimal numerical value
			var negVal = values[0].StartsWith("-");

			if (negVal)
				values[0] = values[0].Substring(1);

			var bytes = DecodeHexString(values[0]);

			Array.Reverse(bytes);

			if (bytes.Length < 16)
				Array.Resize(ref bytes, 16);

			// Get the decimal from the hexadecimal string
			var currentVal = BitConverterEx.BytesToDecimalFast(bytes);

			// Add any fraction
			if (values.Length == 2) {
				var others = new byte[values[1].Length];

				for (int i = 0; i < values[1].Length; i++)
					others[i] = HexToByte(values[1][i]);

				decimal fractVal = decimal.Zero;

				for (int i = others.Length - 1; i >= 0; i--)
					fractVal = (fractVal + others[i])/16;

				currentVal += fractVal;
			}

			if (negVal)
				return -currentVal;

			return currentVal;
		}

		/// <summary>
		/// Reduces the number of digits after the decimal point to the specified scale
		/// </summary>
		/// <param name="value"></param>
		/// <param name="digits"></param>
		/// <param name="outValue"></param>
		/// <returns></returns>
		public static bool TryAdjustScale(this decimal value, int digits, out decimal outValue) {
			outValue = value;

			try {
				outValue = AdjustScale(value, digits);

				return true;
			} catch {
			}

			return false;
		}

		/// <summary> 
		/// Reduces the number of digits after the decimal point to the specified scale
		/// </summary>
		/// <param name="value"></param>
		/// <param name="digits"></param> 
		/// <param name="round"></param>
		/// <param name="outValue"></param> 
		/// <returns></returns>
		public static bool TryAdjustScale(this decimal value, int digits, bool round, out decimal outValue) {
			outValue = value;

			try {
				outValue = AdjustScale(value, digits, round);

				return true;
			} catch {
			}

			return false;
		}

		/// <summary>
		/// Converts a decimal value to its hexadecimal form
		/// </summary>
		/// <param name="value"></param>
		/// <param name="outValue"></param>
		/// <returns></returns>
		public static bool TryToHexdecimal(this decimal value, out string outValue) {
			outValue = null;

			try {
				outValue = ToHex(value);

				return true;
			} catch {
			}

			return false;
		}

		/// <summary>
		/// Converts a decimal value to its hexadecimal form
		/// </summary>
		/// <param name="value"></param>
		/// <param name="removeLeadingZeros"></param>
		/// <param name="outValue"></param>
		/// <returns></returns>
		public static bool TryToHexdecimal(this decimal value, bool removeLeadingZeros, out string outValue) {
			outValue = null;

			try {
				outValue = ToHex(value, removeLeadingZeros);

				return true;
			} catch {
			}

			return false;
		}

		/// <summary>
		/// Converts a hexadecimal value to its decimal form
		/// </summary>
		/// <param name="hexValue"></param>
		/// <param name="outValue"></param>
		public static bool TryFromHex(string hexValue, out decimal outValue) {
			outValue = decimal.Zero;

			try {
				outValue = FromHex(hexValue);

				return true;
			} catch {
			}

			return false;
		}

		#endregion
	}
}
