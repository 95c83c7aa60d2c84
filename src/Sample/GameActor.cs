/*
 * GameActor is an actor base that holds a GameFrameworkSample and an optional SimpleSprite for
 * subclasses to assign. Render draws that sprite only while the status is Action, then calls the
 * base Render.
 */
using System;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.Framework;
using Sce.PlayStation.Framework.Graphics;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Tutorial;

namespace Sample
{
	public class GameActor : Actor
	{
		protected SimpleSprite		sprite;

		public SimpleSprite Sprite
		{
			get {
				return(sprite);
			}
		}

		protected GameFrameworkSample gs;

		public GameActor(GameFrameworkSample gs, string name)
			:base(name)
		{
			this.gs = gs;
		}

		public override void Render () 
		{
			if (sprite != null && Status == ActorStatus.Action) sprite.Render();
			base.Render ();
		}
	}
}
