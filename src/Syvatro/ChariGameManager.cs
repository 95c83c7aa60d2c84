using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Math = System.Math;
using Sample;

namespace Syvatro
{
	/// <summary>
	/// The rules of one run. It starts the countdown, lets the run go when the countdown has
	/// cleared MainScene.isScrollstop, ends it at the goal (Gameover(1) from the goal gimmick) or in
	/// a miss (a crash, or a fall below the course deadline), writes what the run won into the save
	/// data and, once the goal run-out or the miss effect is over, opens the goal, fail (World Tour)
	/// or result (Grand Prix) screen through Game.JointControl.
	/// </summary>
	public class ChariGameManager : ChariObject
	{
		const int sGoalWait = 40;

		bool mIsGrandPrix;
		bool mScoreEnabled;
		bool mGoal;
		bool mGameover;
		int mGameoverType;
		int mGameoverCounter;
		int mFinalScore;
		int mState;
		float mStartX;
		ChariVehicle mpPlayer;

		public ChariGameManager()
		{
			setType(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GAME_MANAGER);
			setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_GAME_MANAGER);
			setTriggerOrder(-1);
			setDrawOrder(-1);
			setDrawLowerOrder(-1);
			setDrawTextOrder(-1);
		}

		public void setMode(bool isGrandPrix) { mIsGrandPrix = isGrandPrix; }
		public bool getIsGrandPrix() { return mIsGrandPrix; }

		/// <summary>
		/// The distance ridden since the start times the course's score ratio, from the moment the
		/// score is enabled; it stays at its last value once the run is over.
		/// </summary>
		public int GetScore()
		{
			if (mGameover) return mFinalScore;
			if (!mScoreEnabled) return 0;
			float score = (mpPlayer.getPos().X - mStartX) * getDefinition().mScoreRatio;
			return (int)Math.Min(Math.Max(score, 0.0f), sInplayMaxScore);
		}

		public void SetScoreEnabled(bool enabled) { mScoreEnabled = enabled; }

		/// <summary>
		/// World Tour: the normal velocity times the course's base velocity. Grand Prix: faster by
		/// the course's speed increase with every level, up to twice the normal velocity.
		/// </summary>
		public float GetStageVelocity(float normalVelocity)
		{
			ChariCourseDefinition def = getDefinition();
			if (!mIsGrandPrix) return normalVelocity * def.mStageBaseVelocity;
			int level = Math.Min(GetScore() / ChariCourseGenerator.sLevelupScore + getLevelOffset(), ChariCourseGenerator.sLevelCount - 1);
			return Math.Min(normalVelocity * (1.0f + def.mSpeedIncreases * level / (ChariCourseGenerator.sLevelCount - 1)), ChariCourseDefinition.sGrandPrixMaxSpeed);
		}

		public int getLevelOffset()
		{
			return mIsGrandPrix && Game.Instance.mGrandprixDifficulty == 1 ? ChariCourseGenerator.sHardStartLevel : 0;
		}

		public float getCourseDeadline() { return getDefinition().mDeadline; }
		public float getCourseBottom() { return getDefinition().mBottom; }

		ChariCourseDefinition getDefinition()
		{
			return (ChariCourseDefinition)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_COURSE_DEFINITION);
		}

		public bool IsGoal() { return mGoal; }
		public void SetGoal(bool goal) { mGoal = goal; }
		public bool IsGameover() { return mGameover; }

		/// <summary>
		/// Ends the run once: 1 is the goal, -1 a miss in World Tour, 3 the end of a Grand Prix run
		/// (the type Game.JointControl takes).
		/// </summary>
		public void Gameover(int type)
		{
			if (mGameover) return;
			mFinalScore = GetScore();
			mGameover = true;
			mGameoverType = type;
			mGameoverCounter = 0;

			int length = (int)(mpPlayer.getPos().X - mStartX);
			if (mIsGrandPrix) setGrandPrixResult();
			else LogRecord.GainWorldTourRanLength(length);
			LogRecord.GainNumberOfJump();
			LogRecord.jumpCounter = 0;
			Achievement.ReportNumberOfJumps();
			LogRecord.RecordTotalPlayedTime();
			if (type == 1) {
				setStageResult();
			} else {
				LogRecord.CountUpFailed();
				Achievement.ReportFailedCount();
			}
			MainScene.getRoot().checkLastAward();
			MainScene.getRoot().mNeedSave = true;
		}

		/// <summary>
		/// The medals of this run join the stage's medal flags (bits 0..2); all three in one run
		/// also win the crown (bit 3). The next area, or after area 5 the next country, opens.
		/// </summary>
		void setStageResult()
		{
			MainScene ms = MainScene.getRoot();
			FenlerenUserData data = FenlerenUserData.getData();
			bool extra = ms.mSelectedIsExtraStage;
			int idx = ms.mSelectedCountry - (extra ? 12 : 1);
			int area = ms.mSelectedArea - 1;
			int coins = ms.m_getCoinFlags & 7;
			int oldFlag = ms.getMedalAndCrownFlag(extra, idx, area);
			int flag = oldFlag | coins | (coins == 7 ? 8 : 0);
			ms.setMedalAndCrownFlag(extra, idx, area, flag);

			uint medals = (uint)(countMedals(flag) - countMedals(oldFlag));
			uint crown = (uint)(flag == 15 && oldFlag != 15 ? 1 : 0);
			data.mScoreData.mWorldTourTotalCoin += medals;
			data.mScoreData.mWorldTourTotalCrown += crown;
			uint[] unlock = extra ? data.mGameData.mUnLockedArea2 : data.mGameData.mUnLockedArea;
			if (extra) {
				data.mScoreData.mWorldTourStageCoin2[idx] += medals;
				data.mScoreData.mWorldTourStageCrown2[idx] += crown;
			} else {
				data.mScoreData.mWorldTourStageCoin[idx] += medals;
				data.mScoreData.mWorldTourStageCrown[idx] += crown;
			}
			if (area < 4) {
				unlock[idx] |= 1u << (area + 1);
			} else if (!extra && idx < 9) {
				unlock[idx + 1] |= 1u;
				data.mGameData.mUnLockedStage = Math.Max(data.mGameData.mUnLockedStage, (uint)idx + 2);
			}

			Achievement.ReportStageFinished(extra, idx + 1, area + 1);
			Achievement.ReportStageCompleted(extra, idx + 1, area + 1);
			Achievement.ReportMedals();
			Achievement.ReportGotThreeMedals(countMedals(coins));
			ms.checkAnd2ndRandOPEN();
			ms.checkAndChangeUserDataClearExtra3_5();
			if (ms.checkAndChangeUserDataForEnding()) {
				MenuScene.getRoot().isCreditPlay = true;
				MenuScene.getRoot().isEndingMode = true;
			}
		}

		/// <summary>
		/// The score (the metres shown) takes its place in the top ten of the difficulty, highest
		/// first and below an equal older score, with the time it was made; the tenth drops out. It
		/// counts towards the awards and the unlocks of Hard mode and the classic games.
		/// </summary>
		void setGrandPrixResult()
		{
			MainScene ms = MainScene.getRoot();
			FenlerenUserData.ScoreData data = FenlerenUserData.getData().mScoreData;
			int diff = Game.Instance.mGrandprixDifficulty;
			uint score = (uint)mFinalScore;
			for (int i = 0; i < 10; i++) {
				if (score <= data.mGrandPrixScore[diff, i]) continue;
				for (int j = 9; j > i; j--) {
					data.mGrandPrixScore[diff, j] = data.mGrandPrixScore[diff, j - 1];
					data.mGrandPrixDateTime[diff, j] = data.mGrandPrixDateTime[diff, j - 1];
				}
				data.mGrandPrixScore[diff, i] = score;
				data.mGrandPrixDateTime[diff, i] = Game.Instance.getNowTime();
				break;
			}
			LogRecord.GainGrandPrixRanLength(mFinalScore);
			Achievement.ReportGrandPrixScore(mFinalScore, diff);
			ms.checkAndChangeUserDataForOpenGrandPrixHardMode(score);
			ms.checkAndGoAroundJapanOPEN(score);
			ms.checkAndGrandPrixOPEN(score);
		}

		static int countMedals(int flag)
		{
			return (flag & 1) + (flag >> 1 & 1) + (flag >> 2 & 1);
		}

		public override void onInitialize()
		{
			mpPlayer = (ChariVehicle)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
			mState = 0;
		}

		public override void onUpdateFrame()
		{
			switch (mState) {
			case 0:
				LogRecord.RecordPlayedTheme(ChariCourseDefinition.getThemeStatic());
				Game.Instance.StartCountDown();
				mState = 1;
				break;
			case 1:
				// The countdown clears isScrollstop when it ends.
				if (!MainScene.getRoot().isScrollstop) {
					mStartX = mpPlayer.getPos().X;
					mState = 2;
				}
				break;
			case 2:
				if (!mGameover) {
					LogRecord.playTime += s_fixedDeltaTime;
					if (mpPlayer.getPos().Y < getCourseDeadline()) mpPlayer.miss(ChariVehicle.MISS.FALL);
					if (mpPlayer.isMiss()) Gameover(mIsGrandPrix ? 3 : -1);
				} else if (mGoal ? ++mGameoverCounter == sGoalWait : mpPlayer.isMissEffectEnd() && ++mGameoverCounter == 1) {
					Game.Instance.JointControl(mGameoverType);
				}
				break;
			}
		}
	}
}
