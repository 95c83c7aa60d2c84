namespace Syvatro
{
	/// <summary>
	/// Plain stand-in for the classic game Syvatro2nd (see ClassicStandIn).
	/// </summary>
	public class Syvatro2nd : ClassicStandIn
	{
		public Syvatro2nd() : base("Syvatro2nd") { }

		protected override void CountUp(FenlerenUserData.ClassicData data) { data.syvatro2ndTotal++; }
	}
}
