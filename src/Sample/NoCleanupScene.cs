/*
 * Defines a GameEngine2D scene: entering keeps the base scene's behaviour, and exiting only stops
 * the scene's running actions.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Sample
{
	public class NoCleanupScene :Scene
	{
		public override void OnEnter()
		{
			base.OnEnter();
		}
		
		public override void OnExit()
		{
			// Stop all actions
			base.StopAllActions();
		}
	}
}
