/*
 * Builds the overlay for one JOINT_MODE and runs it once per frame through Tick. The constructor
 * adds every sprite to mspList in order, so the countdown images end up as its last s_countdownMax
 * entries, which TickCountdown relies on. Menu modes keep their commands in mCommands in on-screen
 * order, and the cursor index points into that list. A choice acts on shared state in MainScene,
 * the ChariComponent root and Game.Instance, and leaves through GameJointOut or TitleBack. The two
 * static methods precache and dispose the whole sTextures list together.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sample;

namespace Syvatro
{
	/// <summary>
	/// The screens laid over a run: the countdown before it, the pause menu (continue, retry,
	/// exit), the fail screen and the Grand Prix result with its difficulty and score (retry,
	/// exit) and the goal screen with the medals won (next, retry, exit). Up and Down move the
	/// cursor, Circle chooses, Cross continues a paused run.
	/// </summary>
	public class JointScene : Node
	{
		public enum JOINT_MODE { COUNTDOWN, PAUSE, FAILD, RESULT, GOAL }
		enum COMMAND { NEXT, CONTINUE, RETRY, EXIT }

		const string sDir = "/Application/resources/img_PSMsize/";
		static readonly string[] sTextures = {
			"12b.png", "12b02.png", "09w_01.png", "09w_02.png", "09w_03.png", "09w_04.png", "09w_05.png",
			"countdown_1.png", "countdown_2.png", "countdown_3.png", "countdown_4.png", "countdown_5.png",
			"13c.png", "13d.png", "13e.png", "13b01.png", "13b02.png", "13b03.png", "13b04.png",
			"14a.png", "15a.png", "16a.png", "16d.png", "16e.png", "16f.png", "16h01.png", "16h02.png"
		};
		// Update frames per countdown step.
		static readonly int sCountdownFrames = (int)(ChariConst.s_countdownTime / ChariConst.s_fixedDeltaTime + 0.5f);

		public JOINT_MODE mNowType;
		public List<SpriteUV> mspList = new List<SpriteUV>();
		List<COMMAND> mCommands = new List<COMMAND>();
		SpriteUV mCursorSprite;
		int mCursor;
		int mCounter;

		public JointScene(JOINT_MODE mode, string text, int stageTens, int stageOnes)
		{
			mNowType = mode;
			switch (mode) {
			case JOINT_MODE.COUNTDOWN:
				// A Grand Prix has no stage to show.
				if (!Game.Instance.isGrandprix) {
					Add(stageTens > 10 ? "12b02.png" : "12b.png", 400, 360);
					// sTextures lists only 09w_01 to 09w_05, so only stageOnes from 1 to 5 has a
					// precached image.
					Add("09w_0" + stageOnes + ".png", 600, 360);
				}
				for (int i = 1; i <= ChariConst.s_countdownMax; i++) {
					// Only the first countdown image starts visible. These sprites are added last
					// so that TickCountdown can find them by counting back from the end of
					// mspList.
					Add("countdown_" + i + ".png", 480, 250).Visible = i == 1;
				}
				Support.SoundSystem.Instance.Play("SoundBGM201.wav");
				break;
			case JOINT_MODE.PAUSE:
				// Pausing the component root here is undone only by the CONTINUE command.
				ChariComponent.getRoot().SetPause(true);
				Add("13c.png", 480, 420);
				AddCommands(COMMAND.CONTINUE, COMMAND.RETRY, COMMAND.EXIT);
				break;
			case JOINT_MODE.FAILD:
				Add("14a.png", 480, 420);
				AddCommands(COMMAND.RETRY, COMMAND.EXIT);
				break;
			case JOINT_MODE.RESULT:
				Add("16a.png", 480, 420);
				Add(Game.Instance.mGrandprixDifficulty == 1 ? "16h02.png" : "16h01.png", 320, 330);
				AddNumber(((ChariGameManager)ChariComponent.getRoot().getTypedFirstObject(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GAME_MANAGER)).GetScore(), 608, 330);
				AddCommands(COMMAND.RETRY, COMMAND.EXIT);
				break;
			case JOINT_MODE.GOAL:
				Support.MusicSystem.Instance.StopAll();
				Support.SoundSystem.Instance.Play("SoundBGM202.wav");
				Add("15a.png", 480, 420);
				int coins = MainScene.getRoot().m_getCoinFlags;
				for (int i = 0; i < 3; i++) {
					// Bit i of the coin flags picks the filled or empty image for slot i. For
					// example, coins 5 (binary 101) fills slots 0 and 2 and leaves slot 1 empty.
					Add((coins & (1 << i)) != 0 ? "16e.png" : "16f.png", 400 + 80 * i, 330);
				}
				// The extra image appears only when all three low bits are set.
				if ((coins & 7) == 7) Add("16d.png", 660, 330);
				if (MainScene.getRoot().isNextStageUnlocked()) AddCommands(COMMAND.NEXT, COMMAND.RETRY, COMMAND.EXIT);
				else AddCommands(COMMAND.RETRY, COMMAND.EXIT);
				break;
			}
		}

		SpriteUV Add(string name, float x, float y)
		{
			SpriteUV sprite = Support.SpriteUVFromFile(sDir + name);
			sprite.Position = new Vector2(x, y);
			mspList.Add(sprite);
			AddChild(sprite);
			return sprite;
		}

		/// <summary>
		/// The number in the 12ss digits, right-aligned with its last digit at x, 32 px apart.
		/// </summary>
		void AddNumber(int number, float x, float y)
		{
			string digits = number.ToString();
			for (int i = 0; i < digits.Length; i++) {
				SpriteTile digit = Support.TiledSpriteFromFile(sDir + "12ss.png", 10, 1);
				// The digits are read from the last one, so i = 0 is the ones digit. For example,
				// 305 puts 5 at x, 0 at x - 32 and 3 at x - 64.
				digit.TileIndex2D = new Vector2i(digits[digits.Length - 1 - i] - '0', 0);
				digit.Position = new Vector2(x - 32 * i, y);
				AddChild(digit);
			}
		}

		void AddCommands(params COMMAND[] commands)
		{
			// The cursor is added before the rows and starts on row 0. Each row sits 70 px below
			// the one before, so row 2 is at y 100.
			mCursorSprite = Add("13e.png", 480, 240);
			foreach (COMMAND c in commands) {
				Add("13d.png", 480, 240 - 70 * mCommands.Count);
				// The image number is the enum value plus one: NEXT gives 13b01, CONTINUE 13b02,
				// RETRY 13b03 and EXIT 13b04.
				Add("13b0" + ((int)c + 1) + ".png", 480, 240 - 70 * mCommands.Count);
				mCommands.Add(c);
			}
		}

		public void Tick(float dt)
		{
			if (mNowType == JOINT_MODE.COUNTDOWN) {
				TickCountdown();
				return;
			}
			int prev = mCursor;
			// Adding Count - 1 instead of subtracting 1 keeps the value non-negative, so Up from
			// row 0 of three wraps to row 2. Every menu mode adds at least two commands, so the
			// modulo never divides by zero.
			if (UserInput.Up.Press) mCursor = (mCursor + mCommands.Count - 1) % mCommands.Count;
			if (UserInput.Down.Press) mCursor = (mCursor + 1) % mCommands.Count;
			if (mCursor != prev) {
				Support.SoundSystem.Instance.Play("SoundSE004.wav");
				mCursorSprite.Position = new Vector2(480, 240 - 70 * mCursor);
			}
			if (UserInput.Circle.Press) {
				Support.SoundSystem.Instance.Play("SoundSE001.wav");
				Choose(mCommands[mCursor]);
			} else if (UserInput.Cross.Press && mNowType == JOINT_MODE.PAUSE) {
				Support.SoundSystem.Instance.Play("SoundSE002.wav");
				Choose(COMMAND.CONTINUE);
			}
		}

		/// <summary>
		/// One countdown image per step; the run starts with the last one (isScrollstop cleared,
		/// input enabled, the HUD shown, the theme music started) and the screen closes a step
		/// later.
		/// </summary>
		void TickCountdown()
		{
			int step = mCounter / sCountdownFrames;
			// The images change only on frames 0, N, 2N and so on, where N is sCountdownFrames,
			// and only while a step remains.
			if (mCounter % sCountdownFrames == 0 && step < ChariConst.s_countdownMax) {
				for (int i = 0; i < ChariConst.s_countdownMax; i++) {
					// Counting back from the end of mspList reaches exactly the countdown sprites
					// added in the constructor.
					mspList[mspList.Count - ChariConst.s_countdownMax + i].Visible = i == step;
				}
				Support.SoundSystem.Instance.Play(step == ChariConst.s_countdownMax - 1 ? "SoundSE007.wav" : "SoundSE006.wav");
				// The last step starts the run, so the final image is shown while the rider
				// already moves.
				if (step == ChariConst.s_countdownMax - 1) {
					MainScene.getRoot().isScrollstop = false;
					UserInput.Enable = true;
					MainScene.getRoot().isGUIPrintCheck = true;
					Support.MusicSystem.Instance.PlayNoClobber(ChariTheme.ChariThemeBgmName[ChariCourseDefinition.getThemeStatic()]);
				}
			}
			// The screen closes only after the last step has been shown for a full N frames.
			if (++mCounter == sCountdownFrames * ChariConst.s_countdownMax) {
				Game.Instance.GameJointOut();
			}
		}

		void Choose(COMMAND command)
		{
			MainScene ms = MainScene.getRoot();
			switch (command) {
			case COMMAND.CONTINUE:
				ChariComponent.getRoot().SetPause(false);
				ms.isScrollstop = false;
				Game.Instance.GameJointOut();
				break;
			case COMMAND.NEXT:
				int country = ms.m_NowStage / 10;
				// Stages are numbered country × 10 + area, with areas 1 to 5. For example, 23
				// becomes 24, and 25 moves to the next country as 31.
				ms.m_NowStage = ms.m_NowStage % 10 < 5 ? ms.m_NowStage + 1 : (country + 1) * 10 + 1;
				// The saved cursors are zero-based, so stage 31 stores country 2 and area 0.
				FenlerenUserData.getData().mGameData.mLastCountryCursor = (uint)(ms.m_NowStage / 10 - 1);
				FenlerenUserData.getData().mGameData.mLastAreaCursor = (uint)(ms.m_NowStage % 10 - 1);
				// After the stage number advances, the RETRY path reloads the new stage.
				goto case COMMAND.RETRY;
			case COMMAND.RETRY:
				Game.Instance.GameJointOut();
				Game.Instance.DeleteStage();
				break;
			case COMMAND.EXIT:
				Game.Instance.TitleBack();
				break;
			}
		}

		public static void PrecacheSceneTexture()
		{
			foreach (string name in sTextures) {
				Support.PrecacheTexture(sDir + name);
			}
		}

		public static void DisposeSceneTexture()
		{
			foreach (string name in sTextures) {
				Support.RemoveWithDisposeTexture(sDir + name);
			}
		}
	}
}
