// Stand-in for the PlayStation Mobile runtime: Sce.PlayStation.Framework and Sce.PlayStation.Framework.Graphics
// (part of the plain stand-in in stubs/, not the real SDK). Used only by a game class nothing references.

namespace Sce.PlayStation.Framework
{
	public enum ActorStatus { Action }

	public class Actor
	{
		public Actor(string name) { }

		public ActorStatus Status { get; set; }

		public virtual void Render() { }
	}
}

namespace Sce.PlayStation.Framework.Graphics
{
	public class SimpleSprite
	{
		public void Render() { }
	}
}
