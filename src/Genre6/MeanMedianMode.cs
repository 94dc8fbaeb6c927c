/*
 * Holds five settable floats, Mean, Median and Mode among them.
 */
namespace Genre6
{
	public class MeanMedianMode
	{
		public float zt { get; set; }
		public float Mean { get; set; }
		public float Median { get; set; }
		public float Mode { get; set; }
		public float passToNext { get; set; }

	}
}
