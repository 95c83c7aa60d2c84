namespace Syvatro
{
	/// <summary>
	/// Plain stand-in for the classic game ZenChari (see ClassicStandIn).
	/// </summary>
	public class ZenChari : ClassicStandIn
	{
		public ZenChari() : base("ZenChari") { }

		protected override void CountUp(FenlerenUserData.ClassicData data) { data.zenchariTotal++; }
	}
}
