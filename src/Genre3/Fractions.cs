/*
 * Groups two lists of Fraction objects in one container.
 */
using System.Collections.Generic;

namespace Genre3
{
	public class Fractions
	{
		public Fractions(List<Fraction> newFraction, List<Fraction> fraction)
		{
			// Keeps the caller's list references, not copies.
			this.newFraction = newFraction;
			this.fraction = fraction;
		}
		public List<Fraction> newFraction { get; set; }
		public List<Fraction> fraction { get; set; }
	}
}
