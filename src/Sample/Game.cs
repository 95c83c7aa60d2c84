/*
 * Drives the game's screens through a small set of NoCleanupScene containers. Each switch method
 * unschedules the outgoing per-frame task, schedules the incoming one and calls
 * Director.ReplaceScene. Most tasks do their switching work only while the Director's current
 * scene is their own. The screens run as logo, logo change, loading, title, menu, classic (Doja),
 * game loading, play and reload. Stage textures are registered into one shared SceneRenderer and
 * tracked in four static lists (common, background, skin, billboard), either at once or as queued
 * actions appended to a caller's list. A non-empty list counts as loaded and is skipped, and the
 * Is...Reload flags pick which lists are released before the next stage load.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Audio;

using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Syvatro;
using BlendMode = Sce.PlayStation.HighLevel.GameEngine2D.Base.BlendMode;

namespace Sample
{
  public class Game
  {
    /// <summary>
    /// Base added to most common-texture ids and to the goal texture id: for example bike_rocket
    /// registers as 68 + 3 = 71, countdown_1..5 as 77..81, and the goal texture as 68 + 66 = 134.
    /// Background ids 84-87 and skin/billboard ids are literal.
    /// </summary>
    private const int idBegin = 68;

    /// <summary>
    /// Initialize uses this for the cameras: the view height is 544 and the center is (480, 272).
    /// </summary>
    public Vector2 m_screenSize = new Vector2(960f, 544f);

    /// <summary>
    /// Static singleton, assigned outside this class. Renderer, getResCache and the static loaders
    /// all dereference it, so it must be set before Initialize runs.
    /// </summary>
    public static Game Instance;
    public Random Random = new Random();
    /// <summary>
    /// Holds logoScene at startup and titleScene afterwards; LogoTask and TitleTask run on it.
    /// </summary>
    public NoCleanupScene OptionScene;
    /// <summary>
    /// Holds logoChangeScene; either LogoChangeTask or TickLoad runs on it.
    /// </summary>
    public NoCleanupScene WaitScene;
    /// <summary>
    /// Children are mainScene at z 2000, the renderer at z 1000 and joint overlays at z 5000. Its
    /// camera is not set in Initialize, unlike the other five containers.
    /// </summary>
    public NoCleanupScene GameScene; //ゲームシーン
    /// <summary>
    /// Holds menuScene; MenuTask runs on it.
    /// </summary>
    public NoCleanupScene OptionScene2;
    /// <summary>
    /// Holds doja, plus the DojaGraphics node added on the first StartClassic.
    /// </summary>
    public NoCleanupScene DojaScene;
    /// <summary>
    /// Receives loadScene and mFader in Loading(); LoadingTask, LoadGameTask and RLoadGameTask are
    /// each scheduled on it.
    /// </summary>
    public NoCleanupScene LoadingScene;
    public MainScene mainScene;
    public TitleScene titleScene;
    
    public LoadScene loadScene;
    public MenuScene menuScene;
    public Doja doja;
    public LogoScene logoScene;
    public LogoChangeScene logoChangeScene;

    /// <summary>
    /// Reads Instance.mRenderer. It is null until CreateRenderer, LoadStageTexture or
    /// StackLoadStageTexture makes one, and DisposeGameRenderer sets it back to null.
    /// </summary>
    public static SceneRenderer Renderer
    {
    	get { return Instance.mRenderer; }
    }
    private SceneRenderer mRenderer;

    /// <summary>
    /// Obtained and attached to DojaScene only once, on the first StartClassic, and reused after
    /// that.
    /// </summary>
    private DojaGraphics dojaG;

    /// <summary>
    /// Set when title input is accepted; TickLoad consumes it and the help-load path in
    /// LoadGameTask clears it.
    /// </summary>
    public bool isGameLoad = false;
    /// <summary>
    /// Polled by MenuTask, which calls LoadGame and then clears it.
    /// </summary>
    public bool isGameStart = false;
    /// <summary>
    /// MenuTask calls StartClassic while this is set, and TickDoja ticks doja while it stays set.
    /// TitleBackFromDoja clears it, and that lets TickDoja return to the menu.
    /// </summary>
    public bool isClassicStart = false;
    /// <summary>
    /// Polled by MenuTask, which rebuilds a TitleScene, goes back to the title and clears it.
    /// </summary>
    public bool isTitleStart = false;

    /// <summary>
    /// Selects the grand prix branch in LoadGame, DeleteStage and RLoadGameTask; TitleBack clears
    /// it.
    /// </summary>
    public bool isGrandprix = false;
    /// <summary>
    /// Passed to the ChariGrandprix constructor when LoadGameTask builds one.
    /// </summary>
    public int mGrandprixDifficulty = 0;

    /// <summary>
    /// LoadingTask runs a two-step sequence. Step 0 creates and inits titleScene. Step 1 waits for
    /// the menu and title to finish initializing, then sets isTitleLoad so later ticks do nothing.
    /// </summary>
    private bool isTitleLoad = false;
    private int titleLoadStep = 0;

    public bool isCreditSelect = false;

    public bool isPlayGame = false;
    /// <summary>
    /// Set by LoadGame (non-grand-prix) and by DeleteStage; cleared once the ChariTitle load
    /// completes.
    /// </summary>
    private bool isHelpLoadingGame = false;
    /// <summary>
    /// One-shot request: the next LoadGameTask tick that passes the fader builds mChariGrandprix
    /// and clears this flag.
    /// </summary>
    private bool isLoadGrandprix = false;

    /// <summary>
    /// Replaced by a new instance on each load. RLoadGameTask and TitleBack call Delete on the old
    /// one first.
    /// </summary>
    public ChariTitle mChariTitle = null; //ゲーム中//タイトル画面
    /// <summary>
    /// The most recently created JointScene overlay; MainScene.mJoint is kept pointing at it or set
    /// to null.
    /// </summary>
    public JointScene mJoint; //繋ぎシーン

    /// <summary>
    /// Passed to doja.SetGame by StartClassic.
    /// </summary>
    public int classicNo;

    public ResCache mResCache;

    private int mReLoadCount = 0;

    public bool isDebug = false;

    /// <summary>
    /// When empty, MenuTask plays SoundBGM002.mp3; otherwise it plays this track.
    /// </summary>
    public string mPlayBGMName = string.Empty;

    /// <summary>
    /// Its mStep drives the grand prix loading steps in LoadGameTask and RLoadGameTask. The value
    /// -1 is written once the ChariTitle for the race has been loaded and prepared.
    /// </summary>
    public ChariGrandprix mChariGrandprix = null;

    /// <summary>
    /// Filled by ChariTheme.getThemeTextureNames and registered at id idBegin + 66.
    /// </summary>
    private static string sGoalFileName;

    /// <summary>
    /// Epoch for the two time helpers.
    /// </summary>
    public DateTime Jan1980 = new DateTime(1980, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    /// <summary>
    /// Returns the whole seconds from the epoch to DateTime.Now; the cast to long drops the
    /// fractional part.
    /// </summary>
    public long getNowTime()
    {
    	return (long)(DateTime.Now - Jan1980).TotalSeconds;
    }
    /// <summary>
    /// Turns a getNowTime value back into a date, followed by "|" and the raw number. For example,
    /// 86400 gives 1980/01/02 00:00:00|86400. The "/" in the format is the current culture's date
    /// separator.
    /// </summary>
    public string getNowTimeString(long checktime)
    {
    	return Jan1980.AddSeconds(checktime).ToString("yyyy/MM/dd HH:mm:ss") + "|" + checktime.ToString();
    }

    /// <summary>
    /// Theme whose background textures are currently loaded. Initialize sets it to 1, and the
    /// background loaders replace it when the course theme differs.
    /// </summary>
    public static int BgTheme { get; set; }
    /// <summary>
    /// Themes 15 and 0 choose the n_ gimmick textures, the neo edge atlas and two background layers
    /// instead of four.
    /// </summary>
    public static bool IsClassicNeo { get { return BgTheme == 15 || BgTheme == 0; } }
    /// <summary>
    /// These four flags are read only when a renderer already exists at stage load. Each true flag
    /// disposes its list, and because the loaders skip non-empty lists, that group is then
    /// registered again. All four are reset to false afterwards.
    /// </summary>
    public static bool IsCommonReload { get; set; }
    public static bool IsBgReload { get; set; }
    public static bool IsSkinReload { get; set; }
    public static bool IsBillboardReload { get; set; }
    /// <summary>
    /// Each list owns the RenderSources registered for one texture group, and a non-empty list
    /// means that group is loaded. DisposeTextureList empties a list and removes its renderer
    /// files.
    /// </summary>
    private static List<SceneRenderer.RenderSource>
    	sCommonResList = new List<SceneRenderer.RenderSource>();
    private static List<SceneRenderer.RenderSource>
    	sBgResList = new List<SceneRenderer.RenderSource>();
    private static List<SceneRenderer.RenderSource>
    	sSkinResList = new List<SceneRenderer.RenderSource>();
    private static List<SceneRenderer.RenderSource>
    	sBillboardResList = new List<SceneRenderer.RenderSource>();

    /// <summary>
    /// Per-index pixel sizes of the side and top skin textures, filled while registering. The skin
    /// name lists can hold at most 14 entries before the indexing throws.
    /// </summary>
    private static int[] s_SideTexW = new int[14];
    private static int[] s_SideTexH = new int[14];
    private static int[] s_TopTexW = new int[14];
    private static int[] s_TopTexH = new int[14];
    /// <summary>
    /// Paths of the four background layers for BgTheme. They are kept between loads so that the
    /// previous theme's files can be removed when the theme changes.
    /// </summary>
    private static string[] sBgFileNames = new string[4];

    /// <summary>
    /// Makes sure the ChariTitle is created and its tasks stacked only once per load.
    /// BreakableSyncLoad is then called on each later tick until it returns true.
    /// </summary>
    private bool mIsGameLoading = false;

    /// <summary>
    /// Precached by Initialize so that these six textures are already in the cache when later
    /// screens use them.
    /// </summary>
    private static readonly string[] InitialLoadResources = {
      "/Application/resources/img_PSMsize/help_item_us.png",
      "/Application/resources/img_PSMsize/help_jump_us.png",
      "/Application/resources/img_PSMsize/12ss.png",
      "/Application/resources/img_PSMsize/now_loding_01.png",
      "/Application/resources/img_PSMsize/now_loding_02.png",
      "/Application/resources/img_PSMsize/now_loding_03.png"
    };

		public int sGameFps = 0;

		//実験用
		public bool isNotDraw_MainScene = false;
		public bool isNotDraw_JointScene = false;
		public bool isNotClear = false;
    public bool isNotDraw = false;

    public int CUTFRAME_TIME = 40;
    
    /// <summary>
    /// Added to LoadingScene. LoadGame and DeleteStage call Init on it, and the load tasks do
    /// nothing until Update returns true.
    /// </summary>
    private Syvatro.BlackFader mFader;

    public static ResCache getResCache()
    {
      return Instance.mResCache;
    }

    public Game()
    {
    }

    /// <summary>
    /// Builds every container and attaches its child node, then sets the cameras and starts the
    /// Director. Only after that does it start the logo, init the logo scenes, precache textures,
    /// create the fader and begin loading.
    /// </summary>
    public void Initialize()
    {
      OptionScene = new NoCleanupScene();
      WaitScene = new NoCleanupScene();
      LoadingScene = new NoCleanupScene();
      OptionScene2 = new NoCleanupScene();


      logoScene = new LogoScene();
      OptionScene.AddChild(logoScene);

      logoChangeScene = new LogoChangeScene();
      WaitScene.AddChild(logoChangeScene);
     

      menuScene = new MenuScene();
      OptionScene2.AddChild(menuScene);

      GameScene = new NoCleanupScene();
      mainScene = new MainScene(0, 0);
      GameScene.AddChild(mainScene, 2000);

      DojaScene = new NoCleanupScene();
      doja = new Doja();
      DojaScene.AddChild(doja);

      // GameScene is not in this array, so its camera keeps whatever it was given elsewhere.
      Scene[] scenes = { OptionScene, WaitScene, OptionScene2, LoadingScene, DojaScene };
      foreach (Scene scene in scenes)
      {
        scene.Camera2D.SetViewFromHeightAndCenter(m_screenSize.Y, m_screenSize / 2f);
      }

      // Gives the Director a running scene, which the ReplaceScene in StartLogo then swaps out.
      Director.Instance.RunWithScene(new Scene(), true);

      Director.Instance.Update();

      // Writes through Instance, so Instance must already point at this object.
      Instance.mResCache = new ResCache();
      FenlerenUserData userData = FenlerenUserData.getData();
      StartLogo();
      logoScene.init();
      logoChangeScene.init();

      foreach (string file in InitialLoadResources) {
      	Support.PrecacheTexture(file);
      }

      // Starting theme. LoadBgWithFlagTexture compares the course theme with it to decide whether
      // old background files must be removed.
      BgTheme = 1;

      mFader = new Syvatro.BlackFader(6);

      loadScene = new LoadScene();
      // Starts loading at once. LoadingTask later waits for menuScene.InitialEnd, and
      // menuScene.init runs just below.
      loadScene.StartLoad();

      menuScene.init();
    }

    public void Terminate()
    {
    }

    /// <summary>
    /// Unscheduling LogoChangeTask lets LogoChangeTask call this method to hand control back
    /// without leaving two logo tasks running.
    /// </summary>
    public void StartLogo()
    {
      Scheduler.Instance.Unschedule(WaitScene, LogoChangeTask);
      Scheduler.Instance.Schedule(OptionScene, LogoTask, 0f, false, 0);
      Director.Instance.ReplaceScene(OptionScene);
    }

    /// <summary>
    /// Mirror of StartLogo: stops LogoTask and runs LogoChangeTask on WaitScene.
    /// </summary>
    public void NextLogo()
    {
      Scheduler.Instance.Unschedule(OptionScene, LogoTask);
      Scheduler.Instance.Schedule(WaitScene, LogoChangeTask, 0f, false, 0);
      Director.Instance.ReplaceScene(WaitScene);
    }

    /// <summary>
    /// The null check matters because Loading() disposes logoScene and sets it to null.
    /// </summary>
    public void LogoTask(float dt)
    {
      if (Director.Instance.CurrentScene != OptionScene) return;

      if(logoScene != null) logoScene.Tick(dt);

    }

    /// <summary>
    /// Stays on WaitScene until ChangeLogo returns true, then goes back to the logo screen through
    /// StartLogo.
    /// </summary>
    public void LogoChangeTask(float dt)
    {
      if (Director.Instance.CurrentScene != WaitScene) return;

      if (logoScene.ChangeLogo()) StartLogo();
    }

    /// <summary>
    /// Leaves the logo loop for good: it disposes logoScene, fills LoadingScene and stops
    /// LogoChangeTask before LoadingTask starts.
    /// </summary>
    public void Loading()
    {

      logoScene.Dispose();
      OptionScene.RemoveChild(logoScene, false);
      logoScene = null;

      LoadingScene.AddChild(loadScene);
      LoadingScene.AddChild(mFader);

      loadScene.init();

      Scheduler.Instance.Unschedule(WaitScene, LogoChangeTask);
      Scheduler.Instance.Schedule(LoadingScene, LoadingTask, 0f, true, 0);

      loadScene.SetPrintType(LoadScene.PrintType.NORMAL);

			// The first LoadingTask call that finds LoadingScene current only ticks loadScene and
			// clears this flag. TitleScene construction therefore starts one task call later.
			mIsBreak = true;

      Director.Instance.ReplaceScene(LoadingScene);
    }
    
    private bool mIsBreak = false;

    public void LoadingTask(float dt) //ローディング画面の時のTask処理
    {
      // loadScene ticks even before the scene check, so its display keeps updating while the scene
      // switch is still pending.
      loadScene.Tick(dt);

      if (Director.Instance.CurrentScene != LoadingScene) return;

      if (mIsBreak) {
				mIsBreak = false;
				return;
			}
			
      if (!isTitleLoad)
      {
        // Step 0 runs once: the title scene is created, attached to OptionScene and initialized.
        if (titleLoadStep == 0)
        {
          titleScene = new TitleScene();
          OptionScene.AddChild(titleScene);
          titleScene.init();
          titleLoadStep = 1;
        }
        else{
	        // Both the menu (started in Initialize) and the title must report InitialEnd.
	        // LoadingTask then unschedules itself, starts TitleTask with the title music and marks
	        // the title as loaded.
	        if (menuScene.InitialEnd() && titleScene.InitialEnd())
	        {	
	          Scheduler.Instance.Unschedule(LoadingScene, LoadingTask);
	          Scheduler.Instance.Schedule(OptionScene,  TitleTask, 0f, false, 0);
	          
	          Support.MusicSystem.Instance.PlayNoClobber("SoundBGM002.mp3");
	          
	          Director.Instance.ReplaceScene(OptionScene);
	
	          isTitleLoad = true;
	        }
        }
      }
    }

    /// <summary>
    /// Unschedules the loading, menu and game tasks, so it can be called from any of them.
    /// titleScene must be non-null; MenuTask creates one just before calling this.
    /// </summary>
    public void StartTitle()
    {
      Scheduler.Instance.Unschedule(LoadingScene, LoadingTask);
      Scheduler.Instance.Unschedule(OptionScene2, MenuTask);
      Scheduler.Instance.Unschedule(GameScene, GameTask);

      Scheduler.Instance.Schedule(OptionScene, TitleTask, 0f, false, 0);

      titleScene.init();

      Support.MusicSystem.Instance.PlayNoClobber("SoundBGM002.mp3");

      Director.Instance.ReplaceScene(OptionScene);
    }

    /// <summary>
    /// Ticks titleScene on every call. Once OptionScene is no longer current, it disposes
    /// logoChangeScene once and sets it to null so this cleanup does not repeat.
    /// </summary>
    public void TitleTask(float dt)
    {
      titleScene.Tick(dt);

      if (Director.Instance.CurrentScene != OptionScene) {
      		if(logoChangeScene != null)
      		{
      			logoChangeScene.Dispose();
      			WaitScene.RemoveChild(logoChangeScene, false);
      			logoChangeScene = null;
      		}
      		return;
      }

      // Any of these twelve inputs leaves the title: it plays the select sound, moves to the menu
      // and sets isGameLoad.
      if (UserInput.Circle.Press || UserInput.Triangle.Press || UserInput.Square.Press || UserInput.Cross.Press || UserInput.Up.Press || UserInput.Down.Press || UserInput.Left.Press || UserInput.Right.Press || UserInput.TriggerL.Press || UserInput.TriggerR.Press || UserInput.Select.Press || UserInput.Start.Press)
      {
        Support.SoundSystem.Instance.Play("SoundSE001.wav");
        StartMenu();
        
        isGameLoad = true;
      }

    }

    /// <summary>
    /// Another route to the menu through WaitScene: TickLoad calls StartMenu on the first tick
    /// where isGameLoad is set.
    /// </summary>
    public void MenuLoad()
    {
      Scheduler.Instance.Unschedule(OptionScene, TitleTask);
      Scheduler.Instance.Schedule(WaitScene, TickLoad, 0f, false, 0);
      Director.Instance.ReplaceScene(WaitScene);
    }

    /// <summary>
    /// loadScene ticks on every call, but the switch to the menu happens only while WaitScene is
    /// current.
    /// </summary>
    public void TickLoad(float dt)
    {
      loadScene.Tick(dt);
      if (Director.Instance.CurrentScene != WaitScene) return;

      if (isGameLoad)
      {
        StartMenu();
        isGameLoad = false;
      }
    }

    /// <summary>
    /// Only TitleTask is unscheduled here; it is the task running when StartMenu is called from the
    /// title.
    /// </summary>
    public void StartMenu()
    {
      Scheduler.Instance.Unschedule(OptionScene, TitleTask);
      Scheduler.Instance.Schedule(OptionScene2, MenuTask, 0f, false, 0);
      Director.Instance.ReplaceScene(OptionScene2);
    }

    /// <summary>
    /// Chooses the menu music on every tick. On the first tick after leaving the title it also
    /// detaches and disposes titleScene, so returning to the title later needs a new TitleScene.
    /// </summary>
    public void MenuTask(float dt)
    {
      if (mPlayBGMName == string.Empty) Support.MusicSystem.Instance.PlayNoClobber("SoundBGM002.mp3");
      else Support.MusicSystem.Instance.PlayNoClobber(mPlayBGMName);

      if (titleScene != null)
      {
        OptionScene.RemoveChild(titleScene, false);
        titleScene.Dispose();
        titleScene = null;
      }

      menuScene.Tick(dt);
      if (Director.Instance.CurrentScene != OptionScene2) return;

      if (isGameStart)
      {
        LoadGame();
        isGameStart = false;
      }

      // The flag is not cleared here. StartClassic unschedules MenuTask, so the call happens once
      // per menu visit.
      if (isClassicStart)
      {
      	StartClassic();
      }

      if (isTitleStart)
      {
        // titleScene was disposed when the menu began, so a fresh one is attached before
        // StartTitle calls init on it.
        titleScene = new TitleScene();
        OptionScene.AddChild(titleScene);
        StartTitle();

        isTitleStart = false;
      }
    }

    /// <summary>
    /// Hands over from the menu to the classic game. DojaGraphics is attached only the first time,
    /// and doja is set to the game chosen by classicNo.
    /// </summary>
    public void StartClassic()
    {
      Scheduler.Instance.Unschedule(OptionScene2, MenuTask);

      Scheduler.Instance.Schedule(DojaScene, TickDoja, 0f, false, 0);
      if (dojaG == null)
      {
        dojaG = DojaGraphics.getGraphics();
        DojaScene.AddChild(dojaG);
      }
      doja.SetGame(classicNo);
      Director.Instance.ReplaceScene(DojaScene);
    }

    /// <summary>
    /// While isClassicStart is set, the classic game ticks. Once it is cleared, the return to the
    /// menu waits for a tick where UserInput.Cross.Press is false.
    /// </summary>
    public void TickDoja(float dt)
    {
      if (Director.Instance.CurrentScene != DojaScene) return;

      if (isClassicStart) {
        doja.Tick(dt);
      }else{
      	if(UserInput.Cross.Press == false){
        LoadMenuFromDoja();
      	}
      }
    }
    
    /// <summary>
    /// Clears isClassicStart; the actual switch to the menu happens on a later TickDoja.
    /// </summary>
    public void TitleBackFromDoja()
    {
      doja.ResetGame();
      isClassicStart = false;
    }

    /// <summary>
    /// The menu is refreshed after the scene switch, so it redraws with any state changed during
    /// the classic game.
    /// </summary>
    public void LoadMenuFromDoja()
    {
      Scheduler.Instance.Unschedule(DojaScene, TickDoja);
      Scheduler.Instance.Schedule(OptionScene2, MenuTask, 0f, false, 0);
      
      Support.MusicSystem.Instance.PlayNoClobber("SoundBGM002.mp3");
      
      Director.Instance.ReplaceScene(OptionScene2);
      MenuScene.getRoot().Refresh();
    }

    /// <summary>
    /// Leaves the menu for stage loading. Grand prix shows the NORMAL print type and world tour
    /// shows HELP. The fader is reset, and exactly one of the two request flags is set for
    /// LoadGameTask to act on.
    /// </summary>
    public void LoadGame()
    {
      Scheduler.Instance.Unschedule(OptionScene2, MenuTask);
      Scheduler.Instance.Schedule(LoadingScene, LoadGameTask, 0f, true, 0);

      if (Instance.isGrandprix)
      	loadScene.SetPrintType(LoadScene.PrintType.NORMAL);
      else
      	loadScene.SetPrintType(LoadScene.PrintType.HELP);

			mFader.Init();

      Director.Instance.ReplaceScene(LoadingScene);

      if (Instance.isGrandprix) isLoadGrandprix = true;
      else isHelpLoadingGame = true;
      
      Support.MusicSystem.Instance.StopAll();
    }

    public void LoadGameTask(float dt) //ローディング画面の時のTask処理
    {
			// Nothing happens until LoadingScene is current and the fader reports it is done.
			if (Director.Instance.CurrentScene != LoadingScene) return;

			if (!mFader.Update()) return;

			// World-tour path: a ChariTitle is created and its load tasks stacked once.
			// BreakableSyncLoad then runs on each tick and returns early until it reports
			// completion, after which Prepare runs and the flags are cleared.
			if (isHelpLoadingGame)
        {
          loadScene.Tick(dt);
					if(!mIsGameLoading)
					{
	          mChariTitle = new ChariTitle();
	          mChariTitle.Init();
	          mChariTitle.StackLoadTask();
						mIsGameLoading = true;
					}
					if(!mChariTitle.BreakableSyncLoad()) {
						return;
					}
          mChariTitle.Prepare();
          isHelpLoadingGame = false;
          isGameLoad = false;
          mIsGameLoading = false;
        }
        
				// Grand prix step machine. Steps 1 and 2 advance through
				// initializeChariComponentGrandPrix. Step 3 or 4 loads a ChariTitle synchronously
				// and sets the step to -1, and other values do nothing. The count display is
				// refreshed on every tick.
				if (mChariGrandprix != null)
				{
					// The count is printed again each tick and hidden only after the synchronous
					// load in steps 3/4 completes.
					LoadScene.getRoot().IsCountNotPrint = false;
					switch (mChariGrandprix.mStep)
					{
				    case 1:
				    case 2:
				      mChariGrandprix.mStep = mChariGrandprix.initializeChariComponentGrandPrix(mChariGrandprix.mStep);
				      break;

				    case 3:
				    case 4:
				      mChariTitle = new ChariTitle();
				      mChariTitle.Init();
				      mChariTitle.SyncLoad();

				      mChariTitle.Prepare();
				      mChariGrandprix.mStep = -1;

				      LoadScene.getRoot().IsCountNotPrint = true;

				      break;
					}
					LoadScene.getRoot().SetPrintNum(LoadScene.getRoot().mCount);
				}

        // This block runs after the step machine. On the tick that creates mChariGrandprix, the
        // machine therefore starts advancing only on the next tick.
        if (isLoadGrandprix)
        {
          mChariGrandprix = new ChariGrandprix(mGrandprixDifficulty);
          mChariGrandprix.mStep = mChariGrandprix.initializeChariComponentGrandPrix(0);
          isLoadGrandprix = false;
        }
    }

    /// <summary>
    /// Unschedules both the first-load and reload tasks, so it works after LoadGame and after
    /// DeleteStage. SetSkinTextureInfo pushes the stored side skin sizes to ChariSkinTexture.
    /// </summary>
    public void StartGame()
    {
      Scheduler.Instance.Unschedule(LoadingScene, LoadGameTask);
      Scheduler.Instance.Unschedule(LoadingScene, RLoadGameTask);
      
      Scheduler.Instance.Schedule(GameScene, GameTask, 0f, true, 0);

      SetSkinTextureInfo();

      Director.Instance.ReplaceScene(GameScene);
    }
    
    /// <summary>
    /// Creates the shared renderer only if none exists, and always returns Instance.mRenderer.
    /// </summary>
    public static SceneRenderer CreateRenderer()
    {
    	if (Renderer == null) {
    		Instance.mRenderer = new SceneRenderer();
    	}
    	return Instance.mRenderer;
    }

    //共通画像のロード
    public static void LoadStageTexture()
    {
			// Before loading, it releases the title textures that are not cached and the menu's
			// manageable textures. TitleBack later rebuilds the menu textures with
			// CreateManageableTexture.
			foreach (var name in TitleScene.NoCacheResources) {
				Support.RemoveWithDisposeTexture(name);
			}
			MenuScene.ReleaseManageableTexture();

			// On first use a renderer is created. Otherwise it is detached from GameScene, and
			// only the groups flagged for reload are disposed, so the unflagged groups stay
			// registered.
			if (Renderer == null) {
        Instance.mRenderer = new SceneRenderer();
			}else{
				Instance.GameScene.RemoveChild(Renderer, false);
				if(IsBgReload) DisposeTextureList(sBgResList);
				if(IsCommonReload) DisposeTextureList(sCommonResList);
				if(IsSkinReload) DisposeTextureList(sSkinResList);
				if(IsBillboardReload) DisposeTextureList(sBillboardResList);
				IsBgReload = false;
				IsCommonReload = false;
				IsSkinReload = false;
				IsBillboardReload = false;
			}
      

			// The background loader runs first because it may change BgTheme, and the common
			// loader reads IsClassicNeo from it. SetSkinTextureInfo runs last, after the skin
			// sizes have been filled.
			LoadBgWithFlagTexture();
      LoadCommonTexture();
      LoadSkinTextures();
			LoadBillboardTexture();
      SetSkinTextureInfo();

			// z 1000 keeps the renderer below mainScene (2000) and the joint overlays (5000).
			Instance.GameScene.AddChild(Renderer, 1000);
      
      Instance.onGamePlayCount();

      Instance.StartGame();
    }
    /// <summary>
    /// Does the same release and reset as LoadStageTexture right away, but each registration is
    /// appended to stack as an action for the caller to run. The actions must run once each and in
    /// order, because the skin and billboard actions share sequence counters. This path does not
    /// call StartGame, and StartGame calls SetSkinTextureInfo itself.
    /// </summary>
    public static void StackLoadStageTexture(List<Action> stack)
    {
			foreach (var name in TitleScene.NoCacheResources) {
				Support.RemoveWithDisposeTexture(name);
			}
			MenuScene.ReleaseManageableTexture();

			if (Renderer == null) {
        Instance.mRenderer = new SceneRenderer();
			}else{
				Instance.GameScene.RemoveChild(Renderer, false);
				if(IsBgReload) DisposeTextureList(sBgResList);
				if(IsCommonReload) DisposeTextureList(sCommonResList);
				if(IsSkinReload) DisposeTextureList(sSkinResList);
				if(IsBillboardReload) DisposeTextureList(sBillboardResList);
				IsBgReload = false;
				IsCommonReload = false;
				IsSkinReload = false;
				IsBillboardReload = false;
			}

      // The background step updates BgTheme immediately rather than inside an action. IsClassicNeo
      // is therefore already correct when StackCommonTextureLoad reads it below.
      StackBgWithFlagTextureLoad(stack);
      StackCommonTextureLoad(stack);
      StackSkinTexturesLoad(stack);
			StackBillboardTextureLoad(stack);

      // Last action: the renderer is attached only after every queued registration has run.
      stack.Add(() =>
                {
									Instance.GameScene.AddChild(Renderer, 1000);
									Instance.onGamePlayCount();
								});

    }

    private static void LoadCommonTexture()
    {
      // A non-empty list means the common textures are already registered, so a reload happens
      // only after the list has been disposed.
      if (sCommonResList.Count > 0) { return; }
      
      sCommonResList.Add(Renderer.Register(0, "/Application/resources/img_PSMsize/tyariso_run_anim_all.png"));
      sCommonResList.Add(Renderer.Register(1, "/Application/resources/img_PSMsize/tyariso_run_hand_.png"));
      sCommonResList.Add(Renderer.Register(2, "/Application/resources/img_PSMsize/rival_run_anim_all.png"));
      int idBase = idBegin;
      sCommonResList.Add(Renderer.Register(idBase + 4, "/Application/resources/img_PSMsize/bike_propeller.png"));
      sCommonResList.Add(Renderer.Register(idBase + 3, "/Application/resources/img_PSMsize/bike_rocket.png"));
      sCommonResList.Add(Renderer.Register(idBase + 5, "/Application/resources/img_PSMsize/bike_glider.png"));
      sCommonResList.Add(Renderer.Register(idBase + 9, "/Application/resources/img_PSMsize/countdown_1.png"));
      sCommonResList.Add(Renderer.Register(idBase + 10, "/Application/resources/img_PSMsize/countdown_2.png"));
      sCommonResList.Add(Renderer.Register(idBase + 11, "/Application/resources/img_PSMsize/countdown_3.png"));
      sCommonResList.Add(Renderer.Register(idBase + 12, "/Application/resources/img_PSMsize/countdown_4.png"));
      sCommonResList.Add(Renderer.Register(idBase + 13, "/Application/resources/img_PSMsize/countdown_5.png"));
      sCommonResList.Add(Renderer.Register(idBase + 6, "/Application/resources/img_PSMsize/ballon_speedup.png"));
      sCommonResList.Add(Renderer.Register(idBase + 7, "/Application/resources/img_PSMsize/ballon_jump.png"));
      sCommonResList.Add(Renderer.Register(idBase + 8, "/Application/resources/img_PSMsize/ballon_airride.png"));
      sCommonResList.Add(Renderer.Register(idBase + 14, "/Application/resources/img_PSMsize/TextureGimmickSwamp00.png"));
      // Both branches use the same ids, so code drawing by id finds either the standard set or the
      // n_ set without knowing the theme.
      if (!IsClassicNeo) {
        sCommonResList.Add(Renderer.Register(idBase + 62, "/Application/resources/img_PSMcourse/Texture00CommonEdgeAtlas.png"));
        sCommonResList.Add(Renderer.Register(idBase + 63, "/Application/resources/img_PSMsize/TextureGimmickFallingBlock00.png"));
        sCommonResList.Add(Renderer.Register(idBase + 64, "/Application/resources/img_PSMsize/TextureGimmickFallingBlock01.png"));
        sCommonResList.Add(Renderer.Register(idBase + 65, "/Application/resources/img_PSMsize/TextureGimmickFan.png"));
        sCommonResList.Add(Renderer.Register(idBase + 67, "/Application/resources/img_PSMsize/TextureGimmickTrampoline00.png"));
        sCommonResList.Add(Renderer.Register(idBase + 68, "/Application/resources/img_PSMsize/medal_large.png"));
        sCommonResList.Add(Renderer.Register(idBase + 69, "/Application/resources/img_PSMsize/crystal.png"));
        sCommonResList.Add(Renderer.Register(idBase + 70, "/Application/resources/img_PSMsize/TextureGimmickBridge01.png"));
        sCommonResList.Add(Renderer.Register(idBase + 71, "/Application/resources/img_PSMsize/TextureGimmickBridge02.png"));
        sCommonResList.Add(Renderer.Register(idBase + 72, "/Application/resources/img_PSMsize/TextureGimmickSwamp01.png"));
        sCommonResList.Add(Renderer.Register(idBase + 73, "/Application/resources/img_PSMsize/TextureGimmickCannon.png"));
        sCommonResList.Add(Renderer.Register(idBase + 74, "/Application/resources/img_PSMsize/TextureGimmickFrailBlock.png"));
        sCommonResList.Add(Renderer.Register(idBase + 75, "/Application/resources/img_PSMsize/TextureGimmickMovingBlock.png"));
        sCommonResList.Add(Renderer.Register(idBase + 76, "/Application/resources/img_PSMsize/TextureGimmickNeedle.png"));
        sCommonResList.Add(Renderer.Register(idBase + 77, "/Application/resources/img_PSMsize/Bird_256x256.png"));
				SceneRenderer.RenderSource rs78 = Renderer.Register(idBase + 78, "/Application/resources/img_PSMsize/TextureGimmickQuicksand.png");
        sCommonResList.Add(rs78);
				// Repeat on both axes lets this texture tile.
				rs78.Sprite.TextureInfo.Texture.SetWrap(Sce.PlayStation.Core.Graphics.TextureWrapMode.Repeat, Sce.PlayStation.Core.Graphics.TextureWrapMode.Repeat);
        sCommonResList.Add(Renderer.Register(idBase + 79, "/Application/resources/img_PSMsize/TextureGimmickRock00.png"));
      }else{ //classicNeo
        sCommonResList.Add(Renderer.Register(idBase + 62, "/Application/resources/img_PSMcourse/Texture15NeoClassicEdgeAtlas.png"));
        sCommonResList.Add(Renderer.Register(idBase + 63, "/Application/resources/img_PSMsize/n_TextureGimmickFallingBlock00.png"));
        sCommonResList.Add(Renderer.Register(idBase + 64, "/Application/resources/img_PSMsize/n_TextureGimmickFallingBlock01.png"));
        sCommonResList.Add(Renderer.Register(idBase + 65, "/Application/resources/img_PSMsize/n_TextureGimmickFan.png"));
        sCommonResList.Add(Renderer.Register(idBase + 67, "/Application/resources/img_PSMsize/n_TextureGimmickTrampoline00.png"));
        sCommonResList.Add(Renderer.Register(idBase + 68, "/Application/resources/img_PSMsize/medal_large.png"));
        sCommonResList.Add(Renderer.Register(idBase + 69, "/Application/resources/img_PSMsize/crystal.png"));
        sCommonResList.Add(Renderer.Register(idBase + 70, "/Application/resources/img_PSMsize/n_TextureGimmickBridge01.png"));
        sCommonResList.Add(Renderer.Register(idBase + 71, "/Application/resources/img_PSMsize/n_TextureGimmickBridge02.png"));
        sCommonResList.Add(Renderer.Register(idBase + 72, "/Application/resources/img_PSMsize/TextureGimmickSwamp01.png"));
        sCommonResList.Add(Renderer.Register(idBase + 73, "/Application/resources/img_PSMsize/n_Cannon.png"));
        sCommonResList.Add(Renderer.Register(idBase + 74, "/Application/resources/img_PSMsize/n_TextureGimmickFrailBlock.png"));
        sCommonResList.Add(Renderer.Register(idBase + 75, "/Application/resources/img_PSMsize/n_TextureGimmickMovingBlock.png"));
        sCommonResList.Add(Renderer.Register(idBase + 76, "/Application/resources/img_PSMsize/n_TextureGimmickNeedle.png"));
        sCommonResList.Add(Renderer.Register(idBase + 77, "/Application/resources/img_PSMsize/n_Bird_256x256.png"));
				SceneRenderer.RenderSource rs78 = Renderer.Register(idBase + 78, "/Application/resources/img_PSMsize/TextureGimmickQuicksand.png");
        sCommonResList.Add(rs78);
				rs78.Sprite.TextureInfo.Texture.SetWrap(Sce.PlayStation.Core.Graphics.TextureWrapMode.Repeat, Sce.PlayStation.Core.Graphics.TextureWrapMode.Repeat);
        sCommonResList.Add(Renderer.Register(idBase + 79, "/Application/resources/img_PSMsize/n_TextureGimmickRock00.png"));
      }
      // The particle sheet goes through RegisterParticleSheet with the bare id 67, not an idBegin offset.
      sCommonResList.Add(Renderer.RegisterParticleSheet(67, "/Application/resources/particle/particleSet.png"));
    }
    
    /// <summary>
    /// Each registration is queued as its own action. The list is still empty after queuing, and
    /// only running the actions fills it. IsClassicNeo is read now, at queuing time, not when the
    /// actions run.
    /// </summary>
    private static void StackCommonTextureLoad(List<Action> stack)
    {
      if (sCommonResList.Count > 0) { return; }
      
      stack.Add(() => { sCommonResList.Add(Renderer.Register(0, "/Application/resources/img_PSMsize/tyariso_run_anim_all.png")); });
      stack.Add(() => { sCommonResList.Add(Renderer.Register(1, "/Application/resources/img_PSMsize/tyariso_run_hand_.png")); });
      stack.Add(() => { sCommonResList.Add(Renderer.Register(2, "/Application/resources/img_PSMsize/rival_run_anim_all.png")); });
      stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 4, "/Application/resources/img_PSMsize/bike_propeller.png")); });
      stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 3, "/Application/resources/img_PSMsize/bike_rocket.png")); });
      stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 5, "/Application/resources/img_PSMsize/bike_glider.png")); });
      stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 9, "/Application/resources/img_PSMsize/countdown_1.png")); });
      stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 10, "/Application/resources/img_PSMsize/countdown_2.png")); });
      stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 11, "/Application/resources/img_PSMsize/countdown_3.png")); });
      stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 12, "/Application/resources/img_PSMsize/countdown_4.png")); });
      stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 13, "/Application/resources/img_PSMsize/countdown_5.png")); });
      stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 6, "/Application/resources/img_PSMsize/ballon_speedup.png")); });
      stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 7, "/Application/resources/img_PSMsize/ballon_jump.png")); });
      stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 8, "/Application/resources/img_PSMsize/ballon_airride.png")); });
      stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 14, "/Application/resources/img_PSMsize/TextureGimmickSwamp00.png")); });
      if (!IsClassicNeo) {
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 62, "/Application/resources/img_PSMcourse/Texture00CommonEdgeAtlas.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 63, "/Application/resources/img_PSMsize/TextureGimmickFallingBlock00.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 64, "/Application/resources/img_PSMsize/TextureGimmickFallingBlock01.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 65, "/Application/resources/img_PSMsize/TextureGimmickFan.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 67, "/Application/resources/img_PSMsize/TextureGimmickTrampoline00.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 68, "/Application/resources/img_PSMsize/medal_large.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 69, "/Application/resources/img_PSMsize/crystal.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 70, "/Application/resources/img_PSMsize/TextureGimmickBridge01.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 71, "/Application/resources/img_PSMsize/TextureGimmickBridge02.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 72, "/Application/resources/img_PSMsize/TextureGimmickSwamp01.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 73, "/Application/resources/img_PSMsize/TextureGimmickCannon.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 74, "/Application/resources/img_PSMsize/TextureGimmickFrailBlock.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 75, "/Application/resources/img_PSMsize/TextureGimmickMovingBlock.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 76, "/Application/resources/img_PSMsize/TextureGimmickNeedle.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 77, "/Application/resources/img_PSMsize/Bird_256x256.png")); });
        stack.Add(() => {
        	SceneRenderer.RenderSource rs78 = Renderer.Register(idBegin + 78, "/Application/resources/img_PSMsize/TextureGimmickQuicksand.png");
	        sCommonResList.Add(rs78);
					rs78.Sprite.TextureInfo.Texture.SetWrap(Sce.PlayStation.Core.Graphics.TextureWrapMode.Repeat, Sce.PlayStation.Core.Graphics.TextureWrapMode.Repeat);
        	});
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 79, "/Application/resources/img_PSMsize/TextureGimmickRock00.png")); });
      }else{ //classicNeo
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 62, "/Application/resources/img_PSMcourse/Texture15NeoClassicEdgeAtlas.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 63, "/Application/resources/img_PSMsize/n_TextureGimmickFallingBlock00.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 64, "/Application/resources/img_PSMsize/n_TextureGimmickFallingBlock01.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 65, "/Application/resources/img_PSMsize/n_TextureGimmickFan.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 67, "/Application/resources/img_PSMsize/n_TextureGimmickTrampoline00.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 68, "/Application/resources/img_PSMsize/medal_large.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 69, "/Application/resources/img_PSMsize/crystal.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 70, "/Application/resources/img_PSMsize/n_TextureGimmickBridge01.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 71, "/Application/resources/img_PSMsize/n_TextureGimmickBridge02.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 72, "/Application/resources/img_PSMsize/TextureGimmickSwamp01.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 73, "/Application/resources/img_PSMsize/n_Cannon.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 74, "/Application/resources/img_PSMsize/n_TextureGimmickFrailBlock.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 75, "/Application/resources/img_PSMsize/n_TextureGimmickMovingBlock.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 76, "/Application/resources/img_PSMsize/n_TextureGimmickNeedle.png")); });
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 77, "/Application/resources/img_PSMsize/n_Bird_256x256.png")); });
        stack.Add(() => {
        	SceneRenderer.RenderSource rs78 = Renderer.Register(idBegin + 78, "/Application/resources/img_PSMsize/TextureGimmickQuicksand.png");
	        sCommonResList.Add(rs78);
					rs78.Sprite.TextureInfo.Texture.SetWrap(Sce.PlayStation.Core.Graphics.TextureWrapMode.Repeat, Sce.PlayStation.Core.Graphics.TextureWrapMode.Repeat);
        	});
        stack.Add(() => { sCommonResList.Add(Renderer.Register(idBegin + 79, "/Application/resources/img_PSMsize/n_TextureGimmickRock00.png")); });
      }
      stack.Add(() => { sCommonResList.Add(Renderer.RegisterParticleSheet(67, "/Application/resources/particle/particleSet.png")); });
    }

    /// <summary>
    /// With isReloadBg true the theme comes from the course definition; with false BgTheme is kept.
    /// On a theme change the four previous background files are removed from GraphicsManager and
    /// GC.Collect runs before the new names are fetched.
    /// </summary>
    public static void LoadBgWithFlagTexture(bool isReloadBg = true)
    {
      if (sBgResList.Count > 0) { return; }
      
			int theme = isReloadBg ? ChariCourseDefinition.getThemeStatic() : BgTheme;
      if (BgTheme != theme) {
      	for (int i = 0; i < 4; i++) {
      		GraphicsManager.RemoveWithDisposeTexture(sBgFileNames[i]);
      	}
        BgTheme = theme;
        GC.Collect();
      }
      ChariTheme.getThemeTextureNames(BgTheme,
                                    out sGoalFileName,
                                    out sBgFileNames[0],
                                    out sBgFileNames[1],
                                    out sBgFileNames[2],
                                    out sBgFileNames[3]);
      // For theme 15 the count is 2, so ids 84 and 85 are registered; other themes register 84
      // through 87.
      int bgLoadCnt = IsClassicNeo ? 2 : 4;
      int[] bgLoadId = {84, 85, 86, 87};
      for (int i = 0; i < bgLoadCnt; i++) {
       	// Layer 0 is registered with BlendMode.None and the layers above it with BlendMode.Normal.
       	BlendMode blendMode = (i == 0) ? BlendMode.None : BlendMode.Normal;
       	SceneRenderer.RenderSource rs = Renderer.Register(bgLoadId[i], sBgFileNames[i], blendMode);
        sBgResList.Add(rs);
      }
      sBgResList.Add(Renderer.Register(idBegin + 66, sGoalFileName));
    }
    /// <summary>
    /// The theme check and name lookup run right away; only the registrations are deferred. The
    /// lambdas read sBgFileNames when they run, and unlike LoadBgWithFlagTexture they pass no
    /// BlendMode.
    /// </summary>
    public static void StackBgWithFlagTextureLoad(List<Action> stack)
    {
      if (sBgResList.Count > 0) { return; }
      
      stack.Add(() => { });

			int theme = ChariCourseDefinition.getThemeStatic();
      if (BgTheme != theme) {
      	for (int i = 0; i < 4; i++) {
      		GraphicsManager.RemoveWithDisposeTexture(sBgFileNames[i]);
      	}
        BgTheme = theme;
        GC.Collect();
      }
      ChariTheme.getThemeTextureNames(BgTheme,
                                    out sGoalFileName,
                                    out sBgFileNames[0],
                                    out sBgFileNames[1],
                                    out sBgFileNames[2],
                                    out sBgFileNames[3]);

      if (!IsClassicNeo) {
        // In this branch each background action also appends "+" to AppMain.dbg.
        stack.Add(() => { sBgResList.Add(Renderer.Register(84, sBgFileNames[0])); AppMain.dbg+="+"; });
        stack.Add(() => { sBgResList.Add(Renderer.Register(85, sBgFileNames[1])); AppMain.dbg+="+";  });
        stack.Add(() => { sBgResList.Add(Renderer.Register(86, sBgFileNames[2])); AppMain.dbg+="+";  });
        stack.Add(() => { sBgResList.Add(Renderer.Register(87, sBgFileNames[3])); AppMain.dbg+="+";  });
      } else { //classicNeo
        stack.Add(() => { sBgResList.Add(Renderer.Register(84, sBgFileNames[0])); });
        stack.Add(() => { sBgResList.Add(Renderer.Register(85, sBgFileNames[1])); });
      }
      stack.Add(() => { sBgResList.Add(Renderer.Register(idBegin + 66, sGoalFileName)); });
    }
    
    /// <summary>
    /// Side skins take ids 7 + i and top skins take ids 22 + i. Their pixel sizes are stored by
    /// index for SetSkinTextureInfo.
    /// </summary>
    private static void LoadSkinTextures()
    {
      if (sSkinResList.Count > 0) { return; }
      
      List<string> sideSkinList = ChariSkinTexture.getSideSkinNameListStatic();
      List<string> topSkinList = ChariSkinTexture.getTopSkinNameListStatic();

      for (int i = 0; i < sideSkinList.Count; i++) {

        SceneRenderer.RenderSource rs = Renderer.Register(7 + i, StageTexturePathFromName(sideSkinList[i]));
        TextureInfo sideTI = rs.Sprite.TextureInfo;
				// Side skins repeat on both axes.
				sideTI.Texture.SetWrap(Sce.PlayStation.Core.Graphics.TextureWrapMode.Repeat, Sce.PlayStation.Core.Graphics.TextureWrapMode.Repeat);
        s_SideTexW[i] = sideTI.TextureSizei.X;
        s_SideTexH[i] = sideTI.TextureSizei.Y;
        sSkinResList.Add(rs);
      }
      for (int i = 0; i < topSkinList.Count; i++) {

        SceneRenderer.RenderSource rs = Renderer.Register(22 + i, StageTexturePathFromName(topSkinList[i]));
        TextureInfo topTI = rs.Sprite.TextureInfo;
				// Top skins repeat along the first axis and clamp along the second.
				topTI.Texture.SetWrap(Sce.PlayStation.Core.Graphics.TextureWrapMode.Repeat, Sce.PlayStation.Core.Graphics.TextureWrapMode.ClampToEdge);
        s_TopTexW[i] = topTI.TextureSizei.X;
        s_TopTexH[i] = topTI.TextureSizei.Y;
        sSkinResList.Add(rs);
      }
    }
    
    /// <summary>
    /// Shared cursors for the queued skin actions. The lambdas do not capture the loop index.
    /// Instead each one reads and increments its sequence counter, so the third side action
    /// registers id 9 from sSideSkinList[2].
    /// </summary>
    private static List<string> sSideSkinList;
    private static List<string> sTopSkinList;
    private static int sSideSkinLoadSeq = 0;
    private static int sTopSkinLoadSeq = 0;
		/// <summary>
		/// Resets both cursors to 0 and queues one action per side skin and then one per top skin.
		/// The lists are fetched now and kept in the static fields for the actions to read.
		/// </summary>
		private static void StackSkinTexturesLoad(List<Action> stack)
    {
      if (sSkinResList.Count > 0) { return; }

      sSideSkinList = ChariSkinTexture.getSideSkinNameListStatic();
      sTopSkinList = ChariSkinTexture.getTopSkinNameListStatic();

      sSideSkinLoadSeq = 0;
      sTopSkinLoadSeq = 0;
      
      for (int i = 0; i < sSideSkinList.Count; i++) {

        stack.Add(() =>
          {
            SceneRenderer.RenderSource rs = Renderer.Register(7 + sSideSkinLoadSeq, StageTexturePathFromName(sSideSkinList[sSideSkinLoadSeq]));
            TextureInfo sideTI = rs.Sprite.TextureInfo;
						sideTI.Texture.SetWrap(Sce.PlayStation.Core.Graphics.TextureWrapMode.Repeat, Sce.PlayStation.Core.Graphics.TextureWrapMode.Repeat);
            s_SideTexW[sSideSkinLoadSeq] = sideTI.TextureSizei.X;
            s_SideTexH[sSideSkinLoadSeq] = sideTI.TextureSizei.Y;
            sSkinResList.Add(rs);

            sSideSkinLoadSeq ++;
          });
      }
      for (int i = 0; i < sTopSkinList.Count; i++) {

        stack.Add(() =>
          {
            SceneRenderer.RenderSource rs = Renderer.Register(22 + sTopSkinLoadSeq, StageTexturePathFromName(sTopSkinList[sTopSkinLoadSeq]));
            TextureInfo topTI = rs.Sprite.TextureInfo;
						topTI.Texture.SetWrap(Sce.PlayStation.Core.Graphics.TextureWrapMode.Repeat, Sce.PlayStation.Core.Graphics.TextureWrapMode.ClampToEdge);
            s_TopTexW[sTopSkinLoadSeq] = topTI.TextureSizei.X;
            s_TopTexH[sTopSkinLoadSeq] = topTI.TextureSizei.Y;
            sSkinResList.Add(rs);
            
            sTopSkinLoadSeq ++;
          });
      }
    }

    /// <summary>
    /// Billboards take ids 37 + i, for example 37, 38 and 39 for a three-entry list.
    /// </summary>
    private static void LoadBillboardTexture()
    {
      if (sBillboardResList.Count > 0) { return; }
      
      List<string> billboardList = ChariSkinTexture.getBillboardNameListStatic();

      for (int i = 0; i < billboardList.Count; i++) {
        sBillboardResList.Add(Renderer.Register(37 + i, StageTexturePathFromName(billboardList[i])));
      }
    }
    
    /// <summary>
    /// Cursor for the queued billboard actions; each action uses it for both the id and the list
    /// index, then advances it.
    /// </summary>
    private static List<string> sBillboardList;
    private static int sBillboardLoadSeq = 0;
		private static void StackBillboardTextureLoad(List<Action> stack)
    {
      if (sBillboardResList.Count > 0) { return; }
      
      sBillboardList = ChariSkinTexture.getBillboardNameListStatic();

      sBillboardLoadSeq = 0;
      for (int i = 0; i < sBillboardList.Count; i++) {

        stack.Add(() =>
          {
            int tid = 37 + sBillboardLoadSeq;
            sBillboardResList.Add(Renderer.Register(tid, StageTexturePathFromName(sBillboardList[sBillboardLoadSeq])));

            sBillboardLoadSeq ++;
          });
      }
    }

		/// <summary>
		/// Removes each entry's renderer file by id and then empties the list, so the matching
		/// loader registers the group again next time.
		/// </summary>
		private static void DisposeTextureList(List<SceneRenderer.RenderSource> list)
		{
			foreach (var rs in list) {
				Renderer.RemoveFile(rs.ID);
			}
			list.Clear();
		}
		
		/// <summary>
		/// Releases all four groups, then detaches and disposes the renderer and sets it to null.
		/// The next stage load therefore creates a fresh renderer.
		/// </summary>
		public static void DisposeGameRenderer()
		{
			List<SceneRenderer.RenderSource>[] lists = {
				sCommonResList,
				sBgResList,
				sSkinResList,
				sBillboardResList,
			};
			foreach (var list in lists) {
				DisposeTextureList(list);
			}
			if (Renderer != null) {
				Instance.GameScene.RemoveChild(Renderer, false);
				Renderer.Dispose();
				Instance.mRenderer = null;
			}
		}

    /// <summary>
    /// For example, "abc" becomes /Application/resources/img_PSMcourse/abc.png.
    /// </summary>
    private static string StageTexturePathFromName(string name)
    {
      return "/Application/resources/img_PSMcourse/" + name + ".png";
    }

    /// <summary>
    /// Pushes only the side skin sizes stored by the skin loaders; the top sizes are stored but not
    /// sent here.
    /// </summary>
    private static void SetSkinTextureInfo()
    {
      List<string> sideSkinList = ChariSkinTexture.getSideSkinNameListStatic();
      for (int i = 0; i < sideSkinList.Count; i++) {
        ChariSkinTexture.setSideSkinSizeStatic(i, s_SideTexW[i], s_SideTexH[i]);
      }
    }
    public void GameTask(float dt)
    {
      // mainScene ticks on every call, even before the scene check, and nothing follows that
      // check.
      mainScene.Tick(dt);

      if (Director.Instance.CurrentScene != GameScene) return;
    }

    /// <summary>
    /// Restarts the current stage. It swaps GameTask for RLoadGameTask, shows the loading screen
    /// behind a reset fader and clears the renderer's stacks. It also sets isHelpLoadingGame, which
    /// both branches of RLoadGameTask act on.
    /// </summary>
    public void DeleteStage()
    {
      Scheduler.Instance.Unschedule(GameScene, GameTask);

      Scheduler.Instance.Schedule(LoadingScene, RLoadGameTask, 0f, true, 0);

      if (Instance.isGrandprix)
      	loadScene.SetPrintType(LoadScene.PrintType.NORMAL);
      else
      	loadScene.SetPrintType(LoadScene.PrintType.HELP);

			mFader.Init();

      Director.Instance.ReplaceScene(LoadingScene);

      Renderer.ClearStacks();

      isHelpLoadingGame = true;
      mReLoadCount = 0;
    }

    /// <summary>
    /// World-tour reload: once per reload, it resets MainScene state, detaches the component's
    /// updateFrame, deletes the old ChariTitle and stacks a new one. It then polls
    /// BreakableSyncLoad like LoadGameTask.
    /// </summary>
    public void RLoadGameTask(float dt) //ローディング画面の時のTask処理
    {
			if (Director.Instance.CurrentScene != LoadingScene) return;

			if (!mFader.Update()) return;

			if (!isGrandprix)
			{
	      if (isHelpLoadingGame) {
	        loadScene.Tick(dt);

					if(!mIsGameLoading)
					{
	          ChariComponent cc = ChariComponent.getRoot();

	          mainScene.Refresh();
	          MainScene.gPos = Vector2.Zero;
	          // Only this component's frame handler is removed from mUpdate; TitleBack clears
	          // mUpdate entirely.
	          MainScene.getRoot().mUpdate -= cc.updateFrame;
	          MainScene.getRoot().m_getCoinFlags = 0;

	          if (mChariTitle != null)
	          {
	            mChariTitle.Delete();
	          }

	          mChariTitle = new ChariTitle();
	          mChariTitle.Init();
	          mChariTitle.StackLoadTask();

						mIsGameLoading = true;
					}
					if(!mChariTitle.BreakableSyncLoad()) {
						return;
					}
	        mChariTitle.Prepare();
	        isHelpLoadingGame = false;
	        mIsGameLoading = false;
	      }
			}else{
        // Grand prix reload: the step machine runs first. On the first tick with isHelpLoadingGame
        // set, the reset block then forces step 0 and reinitializes from there, and the following
        // ticks advance through steps 1-4.
        ChariComponent cc = null;

        if (isGrandprix && mChariGrandprix != null)
        {
          switch (mChariGrandprix.mStep)
          {
            case 1:
            case 2:
              mChariGrandprix.mStep = mChariGrandprix.initializeChariComponentGrandPrix(mChariGrandprix.mStep);
              break;
            case 3:
            case 4:
              mChariTitle = new ChariTitle();
              mChariTitle.Init();
              mChariTitle.SyncLoad();

              mChariTitle.Prepare();

              mChariGrandprix.mStep = -1;
              break;
          }

				}

        // mChariGrandprix is dereferenced here without a null check, so it must exist whenever a
        // grand prix reload is requested.
        if (isHelpLoadingGame) {
          cc = ChariComponent.getRoot();

          mainScene.Refresh();
          MainScene.gPos = Vector2.Zero;
          MainScene.getRoot().mUpdate -= cc.updateFrame;
          MainScene.getRoot().m_getCoinFlags = 0;

          if (mChariTitle != null) mChariTitle.Delete();

          mChariGrandprix.mStep = 0;
          mChariGrandprix.mStep = mChariGrandprix.initializeChariComponentGrandPrix(mChariGrandprix.mStep);
          isHelpLoadingGame = false;
        }
			}
    }
    
    public void StartCountDown()
    {
      // The stage number is split into tens and units, so stage 23 passes 2 and 3 to the countdown
      // overlay.
      mJoint = new JointScene(JointScene.JOINT_MODE.COUNTDOWN, "", MainScene.getRoot().m_NowStage / 10, MainScene.getRoot().m_NowStage % 10);
      GameScene.AddChild(mJoint, 5000);
      MainScene.mJoint = mJoint;
    }

    /// <summary>
    /// Adds an overlay at z 5000 depending on type. -1 shows failure, removing an active countdown
    /// first. 2 shows pause, only when no overlay is active. 3 shows the result, and any other
    /// value shows the goal. Scrolling stops for failure, pause and result.
    /// </summary>
    public void JointControl(int type)
    {
      if (type == -1)
      {
        if (MainScene.mJoint != null)
        {
          if (mJoint.mNowType == JointScene.JOINT_MODE.COUNTDOWN)
          {
            // The countdown's sprites are detached and its list set to null before the overlay is
            // removed, and the GUI check is switched back on.
            foreach (var mSprite in mJoint.mspList)
            {
              mJoint.RemoveChild(mSprite, false);
            }
            mJoint.mspList = null;
            GameJointOut();

            mainScene.isGUIPrintCheck = true;
          }
        }
        MainScene.getRoot().isScrollstop = true;
        mJoint = new JointScene(JointScene.JOINT_MODE.FAILD, "", 1, 1);
        GameScene.AddChild(mJoint, 5000);
      }
      else if (type == 2)
      {
        if (MainScene.mJoint == null)
        {
          MainScene.getRoot().isScrollstop = true;
          mJoint = new JointScene(JointScene.JOINT_MODE.PAUSE, "", 1, 1);
          GameScene.AddChild(mJoint, 5000);
        }
      }
      else if (type == 3)
      {
        MainScene.getRoot().isScrollstop = true;
        mJoint = new JointScene(JointScene.JOINT_MODE.RESULT, "", 1, 1);
        GameScene.AddChild(mJoint, 5000);
      }
      else
      {
        mJoint = new JointScene(JointScene.JOINT_MODE.GOAL, "", 1, 1);
        GameScene.AddChild(mJoint, 5000);
      }

      MainScene.mJoint = mJoint;
    }

    /// <summary>
    /// Detaches the current overlay without cleanup and clears the static reference that
    /// JointControl checks.
    /// </summary>
    public void GameJointOut()
    {
      GameScene.RemoveChild(mJoint, false);
      MainScene.mJoint = null;
    }

    /// <summary>
    /// Tears down a play session in a fixed order. It removes the overlay with cleanup and resets
    /// MainScene, then deletes the title and grand prix objects and rebuilds the menu textures
    /// released at stage load. It then disposes the renderer and joint textures, saves if a play
    /// set mNeedSave, and returns to the menu.
    /// </summary>
    public void TitleBack()
    {
      GameScene.RemoveChild(mJoint, true);
      
			MainScene.mJoint = null;
			mainScene.Refresh();
			MainScene.gPos = Vector2.Zero;
			// Setting mUpdate to null drops every frame handler, not just the component's.
			MainScene.getRoot().mUpdate = null;
			MainScene.getRoot().mPlayGrandPrixSkinID = -1;
			MainScene.getRoot().m_getCoinFlags = 0;

      if (mChariTitle != null) mChariTitle.Delete();
      if (Instance.isGrandprix)
      {
        mChariGrandprix.Delete();
        mChariGrandprix = null;
        isGrandprix = false;
      }

      MenuScene.CreateManageableTexture();

      DisposeGameRenderer();
      JointScene.DisposeSceneTexture();
      
      if (MainScene.getRoot().mNeedSave)
      {
        MainScene.getRoot().mNeedSave = false;
        FenlerenUserData userData = FenlerenUserData.getData();
        userData.gameDataSave();
      }

      LoadMenu();
    }

		public static Game getGameInstance() {
			return Instance;
		}

    /// <summary>
    /// Only GameTask is unscheduled, so this is meant to be called from play. The menu is refreshed
    /// after the switch.
    /// </summary>
    public void LoadMenu()
    {
      Scheduler.Instance.Unschedule(GameScene, GameTask);

      Scheduler.Instance.Schedule(OptionScene2, MenuTask, 0f, false, 0);

      Director.Instance.ReplaceScene(OptionScene2);
				MenuScene.getRoot().Refresh();
    }
    
    public void PrecacheAudioResource()
    {
    }

        
    //ゲームプレイカウント
    public void onGamePlayCount()
    {
      // Runs once per stage load. It resets the per-play jump and time counters, counts a world
      // tour or grand prix play and updates achievement state. It sets mNeedSave so that TitleBack
      // writes the user data.
      LogRecord.jumpCounter = 0;
      LogRecord.playTime = 0f;
      if (!Instance.isGrandprix)
        LogRecord.CountUpPlayedWorldTour();
      else
        LogRecord.CountUpPlayedGrandPrix();

      MainScene.getRoot().checkAndDrivingOPEN();

      Achievement.ReportTotalPlayedCount();
      Achievement.ResetRocketItemScore();
      Achievement.ResetGliderItemScore();
      
      FenlerenUserData userData = FenlerenUserData.getData();
      Achievement.SetAchievementShownFlags(userData.mAchieveData.mFlagPrizeShownArray);

      MainScene.getRoot().mNeedSave = true;
    }
    
    public static int exeNum = 0;
  }
}
