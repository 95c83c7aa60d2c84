/*
 * Wraps a GameEngine2D sprite bound to the game scene's camera and moves it each Tick by
 * scene-wide offsets held in MainScene. An optional callback runs between computing the new base
 * position and writing it back.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

// 移動する時は共通基底MainSceneの座標に
namespace Syvatro
{
	public class ChariDrawObject
	{
		private SpriteBase				m_tex;
		public Vector2				    m_Print = Sce.PlayStation.Core.Vector2.Zero;
		public Vector2				    m_PrintADD = Sce.PlayStation.Core.Vector2.Zero;
		public bool					m_control = false;
		public Vector2				    m_PrintBase = Sce.PlayStation.Core.Vector2.Zero;
		public string                   mName = "";
		public ShowUpdate_delegate mDrawUpdate;
		public int mOrder;
		
		public ChariDrawObject(string name, SpriteBase tex, Vector2 position, int order = -1)
		{
			m_tex     = tex;
			m_tex.Camera = Sample.Game.Instance.GameScene.Camera;
			m_tex.VertexZ = 0.0f;
			m_tex.Position =  position;
			m_tex.BlendMode = BlendMode.Normal;
			mName=name;
			mOrder = order;
		}
		
		public virtual void Initialize()
		{
		}
		
		/// <summary>
		/// Starts from the current sprite position minus the last m_Print, or from m_PrintBase when
		/// m_control is set. It subtracts gPos, gCameraOffset and the one-shot m_PrintADD, which is
		/// then cleared, and re-adds m_Print. Unless m_control is set, the sprite shifts by those
		/// offsets on every call.
		/// </summary>
		public virtual void Tick(float dt)
		{
			if (m_tex == null) return;
			Vector2 basePos = (m_tex.Position - m_Print);
			if (m_control == true) {
				basePos = m_PrintBase;
			}

			basePos -= MainScene.gPos;
			basePos -= MainScene.gCameraOffset;

			basePos -= m_PrintADD;
			
			m_PrintADD = Vector2.Zero;
			
			if (mDrawUpdate != null) mDrawUpdate();

			m_tex.Position = basePos+m_Print;
		}
		
		public virtual void Dispose()
		{
			m_tex = null;
		}
	}	
}
