/*
 * Groups eight settable integers, each zero until assigned.
 */
namespace Genre5
{
	public class Parameters
	{
		public int a { get; set; }
		public int b { get; set; }
		public int c { get; set; }
		public int d { get; set; }
		public int e { get; set; }
		public int x { get; set; }
		public int n { get; set; }
		public int k { get; set; }
	}
}
