namespace Syvatro
{
	/// <summary>
	/// Plain stand-in for the classic game ChariMenkyo (see ClassicStandIn).
	/// </summary>
	public class ChariMenkyo : ClassicStandIn
	{
		public ChariMenkyo() : base("ChariMenkyo") { }

		protected override void CountUp(FenlerenUserData.ClassicData data) { data.syvatroMenTotal++; }
	}
}
