using System;
using Sce.PlayStation.Core.Input;

namespace Syvatro
{
	/// <summary>
	/// Plain stand-in for the four classic games that Doja hosts (Syvatro2nd, ZenChari, ChariMenkyo,
	/// SyvatroGP), whose own code is not in the project: it only draws the game's name on the classic
	/// frame through DojaGraphics, and a press of Cross ends it, counting one more play of that game in
	/// FenlerenUserData.ClassicData.
	/// </summary>
	public abstract class ClassicStandIn
	{
		// DojaImage.Initialize reads ATLAS + ".xml" and ATLAS + ".png"
		const string ATLAS = "/Application/resources/classic/classic";

		private string mName;
		private bool mIsLoaded = false;

		protected ClassicStandIn(string name)
		{
			mName = name;
		}

		/// <summary>
		/// Adds one to this game's count in the classic data.
		/// </summary>
		protected abstract void CountUp(FenlerenUserData.ClassicData data);

		public void Tick(float dt, GamePadData pad)
		{
			if (!mIsLoaded) {
				DojaImage.Initialize(ATLAS);
				mIsLoaded = true;
			}
			DojaGraphics g = DojaGraphics.getGraphics();
			g.lockG();
			g.setColor(g.getColorOfName(DojaGraphics.NAVY));
			g.fillRect(0, 0, 256, 240);
			g.setColor(g.getColorOfName(DojaGraphics.WHITE));
			g.drawString(mName, 20, 40);
			g.setSoftKey(0, "");
			g.setSoftKey(1, "END");
			g.unlockG(false);

			if (UserInput.Cross.Press) {
				FenlerenUserData.ClassicData data = FenlerenUserData.getData().mClassicData;
				CountUp(data);
				data.saveBackup();
				Sample.Game.Instance.TitleBackFromDoja();
			}
		}
	}
}
