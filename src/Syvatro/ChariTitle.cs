/*
 * Builds, loads, restarts and tears down a stage's object tree under the shared root component.
 * Init either creates the game objects and hooks the root's update into the main scene, or, in
 * grand prix, adds only background layers before handing off to GrandprixLoad. StackLoadTask
 * resolves the course XML from the current stage number, builds its gimmicks and queues texture
 * loads. BreakableSyncLoad then runs that queue one action per call, and Prepare adds the
 * backgrounds and starts the game. Reset repeats the loading synchronously for retries, and Delete
 * disposes the stage objects and finalizes the root.
 */
using System;
using System.Collections.Generic;

namespace Syvatro
{
	public class ChariTitle
	{
		ChariComponent mChariComponent = null;

		// ロード処理スタック用
		List<Action> mLoadStack;


		public int[] m_TexW = new int[108];
		public int[] m_TexH = new int[108];

		public ChariTitle()
		{
			mLoadStack = new List<Action>();
		}


		public void Init()
		{
			if(!Sample.Game.Instance.isGrandprix)
			{
				mChariComponent = new ChariComponent();
				
				mChariComponent = ChariComponent.getRoot();
				mChariComponent.initialize();

				ChariGameManager	mpGameManager = new ChariGameManager();
				
				mChariComponent.addChild(mpGameManager, false);

				ChariRaycast mpRaycast = new ChariRaycast();
				
				mChariComponent.addChild(mpRaycast, false);

				ChariVehicle mpVehicle	= new ChariVehicle();

				mChariComponent.addChild(mpVehicle, false);

				UserInput.Enable        = false;

				// The camera looks up the first vehicle and game manager in the root when it
				// initializes; both are added before it here.
				ChariCamera	mpCamera	= new ChariCamera();
				
				mChariComponent.addChild(mpCamera, false);

				//更新関数
				MainScene.getRoot().mUpdate = mChariComponent.updateFrame;
			}

			else
			{
				// テーマ取得
				int theme = Sample.Game.BgTheme;
				// BgTheme is switched to the course theme only while IsClassicNeo is read, then
				// restored to its previous value.
				Sample.Game.BgTheme = ChariCourseDefinition.getThemeStatic();
				// クラシックネオフラグ
				bool isClassicNeo = Sample.Game.IsClassicNeo;
				Sample.Game.BgTheme = theme;

				// ルートコンポーネント作成
				mChariComponent = ChariComponent.getRoot ();
				
				// Classic Neo uses 2 background layers and other themes use 4; each is told its
				// index and the special flag.
				for ( int i=0, n = isClassicNeo ? 2 : 4; i < (n); i++ ) 
				{
					
					// BG追加
					ChariBg pBg	= new ChariBg();
					
					pBg.setBgIndex(i);
					pBg.setSpecial(isClassicNeo);
					mChariComponent.addChild(pBg, true);
				}

				MainScene.getRoot().GrandprixLoad();
			}
		}

		public void StackLoadTask()
		{
            //スクロール停止
			MainScene.getRoot().isScrollstop = true;
			
			// XML名取得
			ChariConst mChariConst = new ChariConst();
			String xmlName = "";
			
			//通常環境なら
			if(MainScene.getRoot().m_NowStage / 10 <= 10)
			{
				xmlName = mChariConst.getCourseName(MainScene.getRoot().m_NowStage / 10, MainScene.getRoot().m_NowStage % 10, false);
			}
			//エキストラ環境なら
			else if(MainScene.getRoot().m_NowStage / 10 > 10)
			{
                int stageNo = MainScene.getRoot().m_NowStage / 10 - 10;
				xmlName = mChariConst.getCourseName(stageNo, MainScene.getRoot().m_NowStage % 10, true);
			}
               
			MainScene.getRoot().mSelectedCountry = MainScene.getRoot().m_NowStage / 10;
			MainScene.getRoot().mSelectedArea = MainScene.getRoot().m_NowStage % 10;

			//グランプリではないなら
			if(!Sample.Game.Instance.isGrandprix)
			{
				ChariObjectUtil pObjectUtil 	= new ChariObjectUtil();
				ChariComponent  root 			= ChariComponent.getRoot();
				pObjectUtil.initializeChariComponentGimmickFromXml(ref root, xmlName, 0);
			}

			// テクスチャ読みこみ
			Sample.Game.StackLoadStageTexture(mLoadStack);

			// ロードスタック数をセットして、ゲーム内で消化していってもらう
			LoadScene.LoadStackCount = mLoadStack.Count;
		}

		/// <summary>
		/// スタックから読み込みタスクを同期分だけ処理する
		/// </summary>
		/// <returns>全てのスタックの読みこみが完了した</returns>
		public bool BreakableSyncLoad()
		{
			if(mLoadStack.Count > 0)
			{
				// Actions run oldest first, and each is removed only after it returns;
				// LoadStackRest is updated only when an action ran.
				mLoadStack[0]();
				mLoadStack.RemoveAt(0);
				
				//どんどん消化してもらう
				LoadScene.LoadStackRest = mLoadStack.Count;
				
				// False means more work remains, and the caller keeps calling until the stack is
				// empty and true comes back.
				return false;
			}
			return true;
		}

		public void SyncLoad()
		{
			Reset();
		}

		/// <summary>
		/// 準備作業
		/// </summary>
		public void Prepare()
		{
			if(!Sample.Game.Instance.isGrandprix)
			{
				// BG追加
				for ( int i = 0, n = Sample.Game.IsClassicNeo ? 2 : 4; i < (n); i++ )
				{
						
					// BG追加
					ChariBg pBg	= new ChariBg();
						
					pBg.setBgIndex(i);
					pBg.setSpecial(Sample.Game.IsClassicNeo);
					
					// Only the first background layer gets a scroll velocity, read from the
					// theme's table.
					if ( i == 0 )
						pBg.setVelocity(ChariTheme.Bg01ScrollVelocity[ChariCourseDefinition.getThemeStatic()], 0.0f);
					
					mChariComponent.addChild(pBg, true);
				}

				Sample.Game.Instance.StartGame();
			}

			SetBillboardTextureInfo();

			JointScene.PrecacheSceneTexture();

			// ゲーム時テーマBGMのプリキャッシュ
			Sample.Support.MusicSystem.Instance.Precache(
				ChariTheme.ChariThemeBgmName[ ChariCourseDefinition.getThemeStatic() ] );
			
		}

		/// <summary>
		/// リトライ時にこれを呼ぶ
		/// </summary>
		public void Reset()
		{
            //スクロール停止
			MainScene.getRoot().isScrollstop = true;
			
			// XML名取得
			ChariConst mChariConst = new ChariConst();
			String xmlName = "";

			if(MainScene.getRoot().m_NowStage / 10 <= 10)
			{
				xmlName = mChariConst.getCourseName(MainScene.getRoot().m_NowStage / 10, MainScene.getRoot().m_NowStage % 10, false);
			}
			else if(MainScene.getRoot().m_NowStage / 10 > 10)
			{
                int stageNo = MainScene.getRoot().m_NowStage / 10 - 10;
				xmlName = mChariConst.getCourseName(stageNo, MainScene.getRoot().m_NowStage % 10, true);
			}
               
			
			if(!Sample.Game.Instance.isGrandprix)
			{
				ChariObjectUtil pObjectUtil 	= new ChariObjectUtil();
				ChariComponent  root 			= ChariComponent.getRoot();
				pObjectUtil.initializeChariComponentGimmickFromXml(ref root, xmlName, 0);
			}
			
			Sample.Game.LoadStageTexture();
		}

		public void Delete()
		{
			int m_num = MainScene.getRoot().m_stageList.Count;

			// Each stage draw object is disposed before the list is cleared; the update hook is
			// removed before the root is finalized.
			foreach(ChariDrawObject draw in MainScene.getRoot().m_stageList)
			{
                draw.Dispose();
			}

			MainScene.getRoot().m_stageList.Clear();
			MainScene.getRoot().mUpdate = null;
			mChariComponent = ChariComponent.getRoot();
			mChariComponent.finalize();
		}
		
		public void SetBillboardTextureInfo()
		{
			List<string> pList		= ChariSkinTexture.getBillboardNameListStatic();
			int j = 80;
			// Sets a 64 × 64 size for billboard indices 0 to 27, which is 108 − 80 = 28 entries.
			for (int i=0; i<108-80; j++, i++)
			{
				ChariSkinTexture.setBillboardSizeStatic(i, 64, 64);
			}
		}
	}
}
