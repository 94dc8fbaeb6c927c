/*
 * Holds four float results and a roots flag, all settable.
 */
namespace Genre4
{
	public class QuadraticEquation
	{
		public float k { get; set; }
		public float h { get; set; }
		public bool roots { get; set; }
		public float x1 { get; set; }
		public float x2 { get; set; }
	}
}
