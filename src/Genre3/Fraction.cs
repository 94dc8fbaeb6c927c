/*
 * Stores a fraction's numerator and denominator with a settable multiple.
 */
namespace Genre3
{
	public class Fraction
	{
		public Fraction(int numerator, int denominator)
		{
			this.numerator = numerator;
			this.denominator = denominator;
			// The multiple always starts at 1.
			multiple = 1;
  		}
		public int numerator { get; set; }
		public int denominator { get; set; }
		public int multiple { get; set; }
	}
}
