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
		/// Last builder used, shared across instances.
		/// </summary>
		static StringBuilder last = null;
		
		/// <summary>
		/// Culture-specific characters, set by CheckSeperator, used to write numbers without
		/// allocating.
		/// </summary>
		static char decimalseperator;
		static char minus;
		static char plus;
		
		/// <summary>
		/// Call before formatting numbers and after a culture change.
		/// </summary>
		public static void CheckSeperator()
		{
		}

		private StringBuilder sb;
		
		public StringBuilderMg() 
		{
		}

		public StringBuilderMg(int capacity) {

		}

		public StringBuilderMg(StringBuilder sb) {

		}

		public StringBuilderMg(string s) {

		}

		/// <summary>
		/// Exposes the builder so it can go straight to SpriteFont drawing with no string made.
		/// </summary>
		public StringBuilder StringBuilder {

			get { return sb; }

			private set {

			}
		}

		public int Length {
			set {

			}
		}
		
		public int Capacity {
			set {

			}
		}	
		
		/// <summary>
		/// Writes the text starting at index.
		/// </summary>
		public void AppendAt(int index, StringBuilder s) {

		}

		public void Append(StringBuilder s) {

		}
		
		public void Append(string s) {

		}
		
		public void Append (byte value)
		{
		
		}

		public void Append (short value)
		{

		}
		
		public void Append (int value)
		{
	
		}

		public void Append (long value)
		{

		}

		/// <summary>
		/// Adds the number digit by digit so no temporary string is made.
		/// </summary>
		public void Append (float value)
		{

		}

		public void Append (double number)
		{

		}

		/// <summary>
		/// Trims trailing zeros in the fraction.
		/// </summary>
		public void AppendTrim (float value)
		{

		}
		
		public void AppendTrim (double number)
		{

		}
		

		public void AppendLine (StringBuilder s)
		{

		}
		
		public void AppendLine ()
		{

		}

		public void Insert (int index, StringBuilder s)
		{

		}

		public void Remove (int index, int length)
		{

		}
	}
}
