/*
 * Initialize fits a 960 by 544 area into the device screen, then sets up the 2D director, the
 * game, the debug text overlay and a stopwatch. Main then loops forever: it checks system events,
 * calls Update, and calls Render unless the game has set its skip flag. Timing, viewport and debug
 * values are kept in static fields.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

namespace Sample
{
	public class AppMain
	{
		public const string DevVersionLabel = "Ver.06111400";

		public static int _g_Coin = 0;

		private static System.Diagnostics.Stopwatch	_stopwatch;
		private static long			_before_time = 0L;

		private static Texture2D	_textureFont;


		private static float	_counter	= 0f;
		private static float	_fpsPrint	= 0f;

		private static float	_updateTime	= 0f;
		private static float	_renderTime	= 0f;

		protected GraphicsContext graphics;
		public GraphicsContext Graphics
		{
			get
			{
				return(graphics);
			}
		}

		public static System.Diagnostics.Stopwatch Watch
		{
			get
			{
				return(_stopwatch);
			}
		}

		public static Tutorial.Utility.DebugString debugString;

		public static string dbg = "--";

		public static int sequence = 0;

		///作業スレッド
		private static System.Threading.Thread mAnimThread = null;
		/// スレッド駆動カウンタ
		private static int mAnimCounter = 0;
		/// 作業スレッド駆動トリガー
		private static bool mThreadTrigger = true;
		static SpriteList _blackFrame;
		public static SpriteList BlackFrame { get => _blackFrame; set => _blackFrame = value; }
		///画面の横幅（バー）
		static int _viewportWidth;
		public static int ViewportWidth { get => _viewportWidth; set => _viewportWidth = value; }
		///画面の縦幅（バー）
		static int _viewportHeight;
		public static int ViewportHeight { get => _viewportHeight; set => _viewportHeight = value; }
		///画面のX位置
		static int _viewportX;
		public static int ViewportX { get => _viewportX; set => _viewportX = value; }
		///画面のY位置
		static int _viewportY;
		public static int ViewportY { get => _viewportY; set => _viewportY = value; }
		///アプリ画面領域
		static Sce.PlayStation.Core.Imaging.ImageRect _appViewport;
		public static Sce.PlayStation.Core.Imaging.ImageRect AppViewport { get => _appViewport; set => _appViewport = value; }
		///全画面領域
		static Sce.PlayStation.Core.Imaging.ImageRect _deviceViewport;
		public static Sce.PlayStation.Core.Imaging.ImageRect DeviceViewport { get => _deviceViewport; set => _deviceViewport = value; }
		///アニメーションファイル
		static string _animator;
		public static string Animator { get => _animator; set => _animator = value; }

		// Methods

		public static void Main (string[] args)
		{
			Initialize();

			while (true)
			{
				// ハードウェア状態の更新確認
				SystemEvents.CheckEvents();

				Update();
				// When the game sets isNotClear, this frame skips drawing and the flag is cleared,
				// so each time it is set, exactly one Render is skipped.
				if (!Game.Instance.isNotClear) {
					Render();
				} else {
					Game.Instance.isNotClear = false;
				}
			}
		}

		public static void Initialize ()
		{
			GraphicsContext graphics = new GraphicsContext();
			int width = graphics.GetViewport().Width;
			int height = graphics.GetViewport().Height;
			float ratio = (float)width / (float)height;
			DeviceViewport = new Sce.PlayStation.Core.Imaging.ImageRect(0, 0, width, height);
			ViewportWidth = width;
			ViewportHeight = height;
			// The longer side is cut back to keep the 960:544 shape. For 1920 by 1080 the ratio
			// 1.778 is above 1.765, so the width becomes 1905 and the height stays 1080. For 1024
			// by 768 the height becomes 580 instead.
			if (ratio >= (960f / 544f)) {
				/// 上下にレターボックスあり
				ViewportWidth = ((int)(width * ((960f / 544f) / ratio)));
			} else {
				/// 左右にレターボックスあり
				ViewportHeight = ((int)(height * (ratio / (960f / 544f))));
			}
			// Integer division centres the area, so 1920 by 1080 gives offsets of 7 and 0.
			ViewportX = ((width - ViewportWidth) / 2);
			ViewportY = ((height - ViewportHeight) / 2);
			AppViewport = new Sce.PlayStation.Core.Imaging.ImageRect(ViewportX, ViewportY, ViewportWidth, ViewportHeight);
			graphics.SetViewport(AppViewport);
			/// ゲームエンジンを初期化
			Director.Initialize(500, 400, graphics);
			Game.Instance = new Game();
			Game.Instance.Initialize();
			Sce.PlayStation.Core.Vector2 screenSize = new Sce.PlayStation.Core.Vector2(960f, 544f);
			Sce.PlayStation.HighLevel.GameEngine2D.Base.Camera2D camera = Game.Instance.GameScene.Camera as Sce.PlayStation.HighLevel.GameEngine2D.Base.Camera2D;
			// The camera is centred at (480, 272) with a view 544 high, so scene coordinates span
			// 960 by 544 on any device.
			camera.SetViewFromHeightAndCenter(screenSize.Y, screenSize/2);
			// テキスト表示
			_textureFont = new Texture2D("/Application/resources/image/DebugFont.png", false);
			debugString = new Tutorial.Utility.DebugString(graphics, _textureFont, 10, 20);
			System.Console.WriteLine ("Initialize()");

			_stopwatch = new System.Diagnostics.Stopwatch();
			_stopwatch.Start();
			// The first FPS measuring window starts from this reading.
			_before_time = _stopwatch.ElapsedTicks;
		}

		public static void Update ()
		{
			sequence = 0;
			// Clearing the debug text first lets this frame's code add lines that Render then
			// draws.
			debugString.Clear();
			FPS ();
			GamePadData pad = GamePad.GetData (0);
			// Input is read before the director updates, so scenes act on this frame's pad state.
			Syvatro.UserInput.Update (pad);
			long startMilliseconds;
			startMilliseconds = AppMain.Watch.ElapsedMilliseconds;
			Director.Instance.Update ();
			_updateTime = AppMain.Watch.ElapsedMilliseconds - startMilliseconds;
			if (Syvatro.UserInput.Select.Press) {
			}
			if (Syvatro.MenuScene.IsSystemDebug) {
				// In system debug mode, holding the left trigger while pressing the right one
				// forces a garbage collection.
				if (Syvatro.UserInput.TriggerL.Down && Syvatro.UserInput.TriggerR.Press) {
					// 強制ガベージコレクション
					System.GC.Collect();
				}
			}
		}

		public static void Render ()
		{
			long startMilliseconds;
			startMilliseconds = AppMain.Watch.ElapsedMilliseconds;
			Director.Instance.Render ();
			_renderTime = AppMain.Watch.ElapsedMilliseconds - startMilliseconds;
			// Debug text is drawn after the scene so it sits on top, and before the swap so it
			// shows in this frame.
			if (Syvatro.MenuScene.IsSystemDebug) {
				// デバッグ情報の描画
				debugString.Render();
			}
			// backbufferを描画
			Director.Instance.GL.Context.SwapBuffers ();
			// 必ずバッファを切り替える
			Director.Instance.PostSwap ();
		}

		public static void Terminate () {
			if (Game.Instance != null) Game.Instance.Terminate ();
			// The game is terminated first, and the director is disposed even when no game exists.
			Director.Instance.Dispose ();
		}

		public static void FPS ()
		{
			long now = _stopwatch.ElapsedTicks;
			_counter		++;

			// The window closes after at least 1000 Stopwatch ticks (a microsecond where the Stopwatch
			// counts nanoseconds, so in practice every frame). For example, 1 frame over 20 ms gives 50
			// frames per second.
			if (1000 <= now - _before_time) {
				// Dividing ticks by Stopwatch.Frequency gives seconds, so the frame count over
				// that time is frames per second.
				float measureTime = (now - _before_time) / (float)System.Diagnostics.Stopwatch.Frequency;
				_fpsPrint = _counter / measureTime;

				_before_time = now;
				_counter = 0f;

				Game.Instance.sGameFps = (int)_fpsPrint;
			}
		}
	}
}
