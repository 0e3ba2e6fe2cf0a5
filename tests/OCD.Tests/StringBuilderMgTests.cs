/*
 * Checks that each StringBuilderMg number form writes the same text as the matching ToString under
 * an odd culture, and that the insert, remove and positional append helpers edit the text as
 * expected.
 */
using System.Globalization;
using System.Text;
using OCD;
using Xunit;

namespace OCD.Tests
{
	public class StringBuilderMgTests
	{
		[Fact]
		public void EveryFormWritesWhatToStringWrites()
		{
			CultureInfo saved = CultureInfo.CurrentCulture;
			// The invariant culture is cloned with a comma decimal sign and "~" for minus, so the
			// expected text shows whether the builder follows the current culture.
			CultureInfo.CurrentCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
			CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator = ",";
			CultureInfo.CurrentCulture.NumberFormat.NegativeSign = "~";
			StringBuilderMg.CheckSeperator();
			var text = new StringBuilderMg("<");
			text.Append((byte)0); text.Append((short)-305); text.Append(" ");
			text.Append(int.MaxValue); text.Append(long.MinValue); text.Append(" ");
			text.Append(12.5f); text.Append(" "); text.Append(-0.125); text.Append(" ");
			text.AppendTrim(12.5f); text.Append(" "); text.AppendTrim(7.0); text.AppendTrim(-3.25);
			// Plain Append of a float or double gives two decimals (12.5f gives "12,50"), while
			// AppendTrim drops the trailing zeros: 12.5f gives "12,5", 7.0 gives "7", and -3.25
			// gives "~3,25".
			Assert.Equal("<" + 0 + -305 + " " + int.MaxValue + long.MinValue + " " + 12.5f.ToString("F2") + " "
				+ (-0.125).ToString("F2") + " " + 12.5f + " " + 7.0 + -3.25, text.StringBuilder.ToString());
			CultureInfo.CurrentCulture = saved;
			StringBuilderMg.CheckSeperator();

			text.Length = 0;
			text.Append(new StringBuilder("abcdef"));
			// XYZ is written from index 4, so abcdef becomes abcdXYZ. Insert gives a12bcdXYZ,
			// Remove gives 12bcdXYZ, and AppendLine adds "!" and "\n".
			text.AppendAt(4, new StringBuilder("XYZ"));
			text.Insert(1, new StringBuilder("12"));
			text.Remove(0, 1);
			text.AppendLine(new StringBuilder("!"));
			Assert.Equal("12bcdXYZ!\n", text.StringBuilder.ToString());
		}
	}
}
