/*
 * Runs one of four games at a time, picked by number. SetGame creates the game for 0 to 3, and
 * Tick passes the frame time and pad 0 state to whichever game is active. ResetGame drops that
 * game, stops drawing and releases the image textures. SetGame must come before Tick; any other
 * number creates no game, so Tick does nothing.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
namespace Syvatro {
public class Doja : Node {
	private Syvatro2nd		syvatro;
	private SyvatroGP		syvatroGP;
	private ChariMenkyo		chariMenkyo;
	private ZenChari			zenChari;
	/// <summary>
	/// -1 means no game is active, and ResetGame restores it.
	/// </summary>
	private	int				gameNo=-1;


	public Doja() {
	}
	public void SetGame(int n) {
		gameNo = n;
		if(n==0) {
			syvatro = new Syvatro2nd();
		} else if(n==1) {
			zenChari = new ZenChari();
		} else if(n==2) {
			chariMenkyo = new ChariMenkyo();
		} else if(n==3) {
			// Syvatro GP
			syvatroGP = new SyvatroGP();
		}
	}
	public void ResetGame() {
		if(gameNo==0) {
			syvatro = null;
		} else if(gameNo==1) {
			zenChari = null;
		} else if(gameNo==2) {
			chariMenkyo = null;
		} else if(gameNo==3) {
			syvatroGP = null;
		}
		// Stops Render from drawing the last queued frame until the next unlockG, because the
		// textures it would draw from are disposed on the next line.
		DojaGraphics.getGraphics().noDraw();
		DojaImage.ResetImage();
		gameNo = -1;
	}
	public void Tick(float dt) {
		if(gameNo==0) {
			syvatro.Tick(dt, GamePad.GetData(0));
		} else if(gameNo==1) {
			zenChari.Tick(dt, GamePad.GetData(0));
		} else if(gameNo==2) {
			chariMenkyo.Tick(dt, GamePad.GetData(0));
		} else if(gameNo==3) {
			// Syvatro GP
			syvatroGP.Tick(dt, GamePad.GetData(0));
		}
	}
}
}
