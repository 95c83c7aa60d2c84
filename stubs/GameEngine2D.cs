// Stand-in for the PlayStation Mobile runtime: Sce.PlayStation.HighLevel.GameEngine2D
// (part of the plain stand-in in stubs/, not the real SDK). A real scene graph and frame loop; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Sce.PlayStation.HighLevel.GameEngine2D
{
	public class Node
	{
		readonly List<Node> children = new List<Node>();
		readonly List<int> orders = new List<int>();

		public Action AdHocDraw;

		internal List<Node> Children { get { return children; } }
		internal Node Parent { get; private set; }
		public bool Visible { get; set; } = true;
		public Vector2 Position { get; set; }
		public Vector2 Scale { get; set; } = new Vector2(1f, 1f);
		public Vector2 Pivot { get; set; }
		public Camera2D Camera { get; set; }

		public void AddChild(Node child) { AddChild(child, 0); }

		// Children stay sorted by order, ascending; a child goes after those with the same order.
		public void AddChild(Node child, int order)
		{
			if (child.Parent != null)
				child.Parent.RemoveChild(child, false);
			int at = children.Count;
			while (at > 0 && orders[at - 1] > order)
				at--;
			children.Insert(at, child);
			orders.Insert(at, order);
			child.Parent = this;
		}

		/// <summary>
		/// doCleanup is ignored in this stub; in GameEngine2D, true also cleans the child up,
		/// stopping its actions and unscheduling its functions.
		/// </summary>
		public void RemoveChild(Node child, bool doCleanup)
		{
			int at = children.IndexOf(child);
			if (at < 0)
				return;
			children.RemoveAt(at);
			orders.RemoveAt(at);
			child.Parent = null;
		}

		public virtual void OnEnter()
		{
			foreach (Node child in children.ToArray())
				child.OnEnter();
		}

		public virtual void OnExit()
		{
			foreach (Node child in children.ToArray())
				child.OnExit();
		}

		/// <summary>
		/// Does nothing in this stub, which runs no actions; in GameEngine2D it stops every action
		/// running on the node.
		/// </summary>
		public void StopAllActions() { }
	}

	public class Scene : Node
	{
		public Scene()
		{
			Camera2D = new Camera2D();
			Camera = Camera2D;
		}

		public Camera2D Camera2D { get; private set; }
	}

	public class SpriteBase : Node
	{
		public Vector4 Color = new Vector4(1f, 1f, 1f, 1f);
		public TRS Quad;

		public BlendMode BlendMode { get; set; }
		public bool FlipU { get; set; }
		public bool FlipV { get; set; }
		public SpriteShader Shader { get; } = new SpriteShader();
		public TextureInfo TextureInfo { get; set; }
		public float VertexZ { get; set; }
	}

	public class SpriteUV : SpriteBase
	{
		public TRS UV;
	}

	public class SpriteTile : SpriteBase
	{
		public Vector2i TileIndex2D { get; set; }
	}

	public class Label
	{
	}

	public class SpriteList
	{
	}

	public delegate void DSchedulerFunc(float dt);

	public class Scheduler
	{
		class Entry
		{
			public Node Target;
			public DSchedulerFunc Func;
		}

		static readonly Scheduler instance = new Scheduler();
		readonly List<Entry> entries = new List<Entry>();

		public static Scheduler Instance { get { return instance; } }

		// interval, paused and priority are ignored: every task runs once per Director.Update.
		public void Schedule(Node target, DSchedulerFunc func, float interval, bool paused, int priority)
		{
			if (Find(target, func) < 0)
				entries.Add(new Entry { Target = target, Func = func });
		}

		public void Unschedule(Node target, DSchedulerFunc func)
		{
			int at = Find(target, func);
			if (at >= 0)
				entries.RemoveAt(at);
		}

		int Find(Node target, DSchedulerFunc func)
		{
			for (int i = 0; i < entries.Count; i++)
				if (entries[i].Target == target && entries[i].Func == func)
					return i;
			return -1;
		}

		// Runs a snapshot: tasks scheduled meanwhile start next frame, tasks unscheduled meanwhile are skipped.
		// A new Director starts with no tasks, as a new run of the program would.
		internal void Clear() { entries.Clear(); }

		internal void Update(float dt)
		{
			foreach (Entry e in entries.ToArray())
				if (entries.Contains(e))
					e.Func(dt);
		}
	}

	public class Director
	{
		const float FrameTime = 1f / 60f;

		public static Director Instance { get; private set; }

		public GL GL { get; private set; }
		public SpriteRenderer SpriteRenderer { get; private set; }
		public Scene CurrentScene { get; private set; }

		Director(GraphicsContext context)
		{
			GL = new GL(context);
			SpriteRenderer = new SpriteRenderer();
		}

		public static void Initialize(int sprites, int vertices, GraphicsContext context)
		{
			Instance = new Director(context);
			Scheduler.Instance.Clear();
		}

		/// <summary>
		/// manualLoop is ignored, and this stub always returns at once; in GameEngine2D, false
		/// makes the Director run its own frame loop.
		/// </summary>
		public void RunWithScene(Scene scene, bool manualLoop) { ReplaceScene(scene); }

		// Takes effect at once.
		public void ReplaceScene(Scene scene)
		{
			Scene old = CurrentScene;
			if (old != null)
				old.OnExit();
			CurrentScene = scene;
			if (scene != old)
				PrintScene(scene);
			if (scene != null)
				scene.OnEnter();
		}

		public void Update() { Scheduler.Instance.Update(FrameTime); }

		public void Render()
		{
			SpriteRenderer.Quads.Clear();
			SpriteRenderer.Recording = true;
			try
			{
				if (CurrentScene != null)
					Draw(CurrentScene);
			}
			finally
			{
				SpriteRenderer.Recording = false;
			}
		}

		/// <summary>
		/// Only AdHocDraw callbacks run, so sprites add no quads, unlike GameEngine2D, where each
		/// node draws itself; sprites reach the dump only through DumpSprites.
		/// </summary>
		static void Draw(Node node)
		{
			if (!node.Visible)
				return;
			if (node.AdHocDraw != null)
				node.AdHocDraw();
			foreach (Node child in node.Children.ToArray())
				Draw(child);
		}

		public void PostSwap() { }

		public void Dispose() { }

		static void PrintScene(Scene scene)
		{
			string line = "scene: " + (scene == null ? "-" : scene.GetType().Name);
			if (scene != null)
				foreach (Node child in scene.Children)
					line += " " + child.GetType().Name;
			Console.WriteLine(line);
		}

		internal static string Round(float v)
		{
			return ((int)MathF.Round(v, MidpointRounding.AwayFromZero)).ToString(CultureInfo.InvariantCulture);
		}

		// The "screen" input line: visible sprites of the current scene, then the quads of the last Render.
		internal static void DumpScreen()
		{
			Console.WriteLine("screen:");
			if (Instance == null)
				return;
			if (Instance.CurrentScene != null)
				DumpSprites(Instance.CurrentScene, new Vector2(0f, 0f), new Vector2(1f, 1f));
			foreach (string quad in Instance.SpriteRenderer.Quads)
				Console.WriteLine(quad);
		}

		static void DumpSprites(Node node, Vector2 parentPos, Vector2 parentScale)
		{
			if (!node.Visible)
				return;
			Vector2 pos = parentPos + parentScale * node.Position;
			Vector2 scale = parentScale * node.Scale;
			SpriteBase sprite = node as SpriteBase;
			if (sprite != null)
				Console.WriteLine("sprite: " + TextureInfo.DumpName(sprite.TextureInfo) + " " + Round(pos.X) + " " + Round(pos.Y));
			foreach (Node child in node.Children)
				DumpSprites(child, pos, scale);
		}
	}
}

namespace Sce.PlayStation.HighLevel.GameEngine2D.Primitives
{
	// Nothing from this namespace is used; this type only makes the namespace exist.
	internal static class PrimitivesNamespace
	{
	}
}
