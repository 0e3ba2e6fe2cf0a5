/*
 * Wraps a StringBuilder and writes numbers into it digit by digit, using the culture's sign and
 * decimal characters, so integers and two-decimal values are appended without calling ToString on
 * them.
 */
using System;
using System.Globalization;
using System.Text;

namespace OCD
{
	/// <summary>
	/// SpriteFont has an inbuilt drawstring method that takes a Stringbuilder class
	/// It prevents an object being produced on each draw, much more efficient
	/// </summary>
	public sealed class StringBuilderMg
	{
		/// <summary>
		/// Static and shared: it holds the builder of whichever instance last set one, through any
		/// constructor.
		/// </summary>
		static StringBuilder last = null;
		
		static char decimalseperator;
		static char minus;
		static char plus;
		
		/// <summary>
		/// Keeps only the first character of each culture string; the static constructor reads them
		/// once, so call this again after the current culture changes.
		/// </summary>
		public static void CheckSeperator()
		{
			NumberFormatInfo format = CultureInfo.CurrentCulture.NumberFormat;
			decimalseperator = format.NumberDecimalSeparator[0];
			minus = format.NegativeSign[0];
			plus = format.PositiveSign[0];
		}

		static StringBuilderMg()
		{
			CheckSeperator();
		}

		private StringBuilder sb;
		
		public StringBuilderMg() 
		{
			StringBuilder = new StringBuilder();
		}

		public StringBuilderMg(int capacity) {
			StringBuilder = new StringBuilder(capacity);
		}

		public StringBuilderMg(StringBuilder sb) {
			StringBuilder = sb;
		}

		public StringBuilderMg(string s) {
			StringBuilder = new StringBuilder(s);
		}

		public StringBuilder StringBuilder {

			get { return sb; }

			private set {
				last = sb = value;
			}
		}

		public int Length {
			set {
				sb.Length = value;
			}
		}
		
		public int Capacity {
			set {
				sb.Capacity = value;
			}
		}	
		
		/// <summary>
		/// Overwrites from index onward and appends whatever runs past the end: "abc" with
		/// AppendAt(1, "XYZ") gives "aXYZ".
		/// </summary>
		public void AppendAt(int index, StringBuilder s) {
			for (int i = 0; i < s.Length; i++) {
				if (index + i < sb.Length)
					sb[index + i] = s[i];
				else
					sb.Append(s[i]);
			}
		}

		public void Append(StringBuilder s) {
			sb.Append(s);
		}
		
		public void Append(string s) {
			sb.Append(s);
		}
		
		public void Append (byte value)
		{
			Append((long)value);
		}

		public void Append (short value)
		{
			Append((long)value);
		}
		
		public void Append (int value)
		{
			Append((long)value);
		}

		public void Append (long value)
		{
			// A negative value is made positive as a ulong, and its sign is passed separately.
			AppendDigits(value < 0 ? (ulong)-value : (ulong)value, value < 0);
		}

		/// <summary>
		/// Writes the sign when negative, then every digit of value.
		/// </summary>
		void AppendDigits (ulong value, bool negative)
		{
			if (negative)
				sb.Append(minus);
			ulong unit = 1;
			// Finds the largest power of ten not above value: 305 gives 100, then writes the
			// digits 3, 0, 5; 0 gives 1 and writes "0".
			while (value / unit >= 10)
				unit *= 10;
			for (; unit > 0; unit /= 10)
				sb.Append((char)('0' + value / unit % 10));
		}

		/// <summary>
		/// Writes number with two decimals, as ToString("F2") does; trim drops trailing zeros and
		/// the separator left alone, as ToString() does.
		/// </summary>
		void AppendFixed (double number, bool trim)
		{
			// Rounds to whole hundredths first: -3.14159 gives 314, written as "-3" then ".14";
			// with trim, 2.50 writes "2.5" and 2.00 writes "2".
			ulong hundredths = (ulong)Math.Round(Math.Abs(number) * 100);
			AppendDigits(hundredths / 100, number < 0);
			if (trim && hundredths % 100 == 0)
				return;
			sb.Append(decimalseperator);
			sb.Append((char)('0' + hundredths / 10 % 10));
			if (!trim || hundredths % 10 != 0)
				sb.Append((char)('0' + hundredths % 10));
		}

		public void Append (float value)
		{
			AppendFixed(value, false);
		}

		public void Append (double number)
		{
			AppendFixed(number, false);
		}

		public void AppendTrim (float value)
		{
			AppendFixed(value, true);
		}
		
		public void AppendTrim (double number)
		{
			AppendFixed(number, true);
		}
		

		public void AppendLine (StringBuilder s)
		{
			sb.Append(s).AppendLine();
		}
		
		public void AppendLine ()
		{
			sb.AppendLine();
		}

		public void Insert (int index, StringBuilder s)
		{
			// Inserts one character at a time, and each insert shifts the rest of the builder to
			// the right.
			for (int i = 0; i < s.Length; i++)
				sb.Insert(index + i, s[i]);
		}

		public void Remove (int index, int length)
		{
			sb.Remove(index, length);
		}
	}
}
