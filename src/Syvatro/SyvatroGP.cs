namespace Syvatro
{
	/// <summary>
	/// Plain stand-in for the classic game SyvatroGP (see ClassicStandIn).
	/// </summary>
	public class SyvatroGP : ClassicStandIn
	{
		public SyvatroGP() : base("SyvatroGP") { }

		protected override void CountUp(FenlerenUserData.ClassicData data) { data.syvatroGpTotal++; }
	}
}
