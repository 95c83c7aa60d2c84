/*
 * Holds a game's child ChariObjects and drives them once per frame. Children added with addChild
 * wait in a pending list until the next updateFrame, which registers each one in a master list and
 * in every role list (execution, trigger, draw, lower draw, text draw, per type) whose order value
 * is positive. updateFrame then advances the counters, updates the executing children, initializes
 * the rest once, purges terminated children from every list and finally runs collision checks. The
 * draw methods each walk their own list, and the editing methods walk the master list.
 * onInitialize creates all the lists, so it must run before any child is added.
 */
namespace Syvatro
{
	using System;
	using System.Collections.Generic;

	using Sce.PlayStation.Core;
	using Sce.PlayStation.Core.Graphics;
	using Sce.PlayStation.HighLevel.GameEngine2D;

	public class ChariComponent : ChariObject
	{
		public List<ChariObject> ChariObjectMap;
		/// <summary>
		/// Every registered child; the role lists below are subsets of it, and terminated children
		/// are detected from this list.
		/// </summary>
		public List<ChariObject> mChildrenMap;
		/// <summary>
		/// Only children whose execution order is above zero, grouped under that order as the key.
		/// </summary>
		public MultiMap<int, ChariObject> mChildrenExecutionMap;
		/// <summary>
		/// Children with execution order zero or below; the next updateFrame calls initialize on
		/// each once and then empties this list.
		/// </summary>
		public List<ChariObject> mChildrenNotExecutionMap;
		public List<ChariObject> mChildrenTriggerMap;
		/// <summary>
		/// Kept sorted by ascending draw order, because addChildInternal re-sorts it after each
		/// insert.
		/// </summary>
		public List<ChariObject> mChildrenDrawMap;
		public List<ChariObject> mChildrenDrawLowerMap;
		public List<ChariObject> mChildrenDrawTextMap;
		/// <summary>
		/// Children queued by addChild without immediate; they join the other lists at the start of
		/// the next updateFrame.
		/// </summary>
		public List<ChariObject> mAttachList;
		public List<ChariObject> mDetachList;
		/// <summary>
		/// One list per CHARI_OBJECT_TYPE_ENUM value below CHARI_OBJECT_TYPE_SIZE, indexed by the
		/// child's getType.
		/// </summary>
		public List<List<ChariObject> > mTypedList;
		SoundPlayer mpSoundPlayer;
		int mDrawMode;
		float mHalfParallaxDot;
		float mDistanceToLevel;
		/// <summary>
		/// Counts every updateFrame, paused or not, while mUpdateCounter counts only unpaused
		/// frames.
		/// </summary>
		int mVsyncCounter;
		int mUpdateCounter;
		/// <summary>
		/// Game time that grows by s_fixedDeltaTime per unpaused frame; with a delta of 1/60, 120
		/// unpaused frames give about 2.0.
		/// </summary>
		float mTimeTime;
		bool mPause;
		/// <summary>
		/// Wall-clock time since onInitialize, which keeps growing during pause.
		/// </summary>
		public TimeSpan mTimeSpan;
		ChariConst.GAMEMODE_ENUM mGameMode;
		DateTime mStartDateTime;
		DateTime mNowDateTime;
		TinyMt mTinyMt;

		/// <summary>
		/// Set by the constructor, so getRoot returns the most recently constructed instance.
		/// </summary>
		static ChariComponent sChariComponent;
		public static ChariComponent getRoot ()
		{
			return sChariComponent;
		}

		public ChariComponent ()
		{
			mVsyncCounter = 0;
			mUpdateCounter = 0;
			mPause = false;
			sChariComponent = this;
		}

		public void Dispose ()
		{
		}

		public void setSoundPlayer (ref SoundPlayer pSoundPlayer)
		{
			mpSoundPlayer = pSoundPlayer;
		}

		public void setGameMode (ChariConst.GAMEMODE_ENUM gameMode)
		{
			mGameMode = gameMode;
		}

		public void setDrawMode (int drawMode)
		{
			mDrawMode = drawMode;
		}

		public void setHalfParallaxDot (float halfParallaxDot)
		{
			mHalfParallaxDot = halfParallaxDot;
		}

		public void setDistanceToLevel (float distanceToLevel)
		{
			mDistanceToLevel = distanceToLevel;
		}

		/// <summary>
		/// Replaces every list with a new empty one, so children held before are dropped without
		/// being finalized.
		/// </summary>
		public override void onInitialize ()
		{
			mVsyncCounter = 0;
			mUpdateCounter = 0;
			mTimeTime = 0.0f;
			mStartDateTime = DateTime.Now;
			mNowDateTime = mStartDateTime;
			mTimeSpan = mNowDateTime - mStartDateTime;
			mPause = false;
			mChildrenMap = new List<ChariObject> ();
			mChildrenExecutionMap = new MultiMap<int, ChariObject> ();
			mChildrenNotExecutionMap = new List<ChariObject> ();
			mChildrenTriggerMap = new List<ChariObject> ();
			mChildrenDrawMap = new List<ChariObject> ();
			mChildrenDrawLowerMap = new List<ChariObject> ();
			mChildrenDrawTextMap = new List<ChariObject> ();
			mAttachList = new List<ChariObject> ();
			mDetachList = new List<ChariObject> ();
			mTypedList = new List<List<ChariObject> > ();
			// One empty list per type value, so mTypedList can be indexed directly by any type in
			// range.
			for (int a = 0; a < (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_SIZE; a ++) {
				mTypedList.Add (new List<ChariObject> ());
			}
			mTinyMt = new TinyMt ();
			mTinyMt.Initialize ();
		}

		public override void onRestart ()
		{
			mTinyMt.Finalize ();
		}

		public override void onFinalize ()
		{
			mTinyMt.Finalize ();
		}

		public override void onUpdateFrame ()
		{
			mVsyncCounter ++;
			if (!mPause) {
				mUpdateCounter ++;
				mTimeTime += s_fixedDeltaTime;
			}
			mNowDateTime = DateTime.Now;
			mTimeSpan = mNowDateTime - mStartDateTime;
		}

		/// <summary>
		/// Sets the parent, then adds the child to the master list and to each role list whose
		/// order is positive.
		/// </summary>
		public void addChildInternal (ref ChariObject pChild)
		{
			pChild.setParent (this);
			int Type = pChild.getType ();
			mChildrenMap.Add (pChild);

			int No = pChild.getExecutionOrder ();
			if (No > 0) {
				mChildrenExecutionMap.Add (No, pChild);
			} else {
				mChildrenNotExecutionMap.Add (pChild);
			}

			int NoTri = pChild.getTriggerOrder ();
			if (NoTri > 0)
				mChildrenTriggerMap.Add (pChild);

			int NoDraw = pChild.getDrawOrder ();
			if (NoDraw > 0) {
				mChildrenDrawMap.Add (pChild);
				// The comparer subtracts orders: orders 5 and 2 give 3, so the child with order 2
				// comes first. List.Sort is unstable, so children with equal orders may swap
				// places.
				mChildrenDrawMap.Sort (delegate(ChariObject x, ChariObject y) {
					return x.getDrawOrder () - y.getDrawOrder ();
				});
			}

			int NoDrawLower = pChild.getDrawLowerOrder ();
			if (NoDrawLower > 0)
				mChildrenDrawLowerMap.Add (pChild);

			int NoDrawText = pChild.getDrawTextOrder ();
			if (NoDrawText > 0)
				mChildrenDrawTextMap.Add (pChild);

			// Children with a type outside the range are kept in the other lists but in no typed
			// list.
			if (0 <= Type && Type < (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_SIZE)
				mTypedList [Type].Add (pChild);
		}

		public override void updateFrame ()
		{
			initialize ();

			onUpdateFrame ();

			// Queued children attach here, before execution, so they update in the same frame they
			// attach.
			if (mAttachList.Count != 0) {
				foreach (ChariObject ppChild in mAttachList) {
					ChariObject pChild = ppChild;
					addChildInternal (ref pChild);
				}
				mAttachList.Clear ();
			}

			//  New List order by ExecutionOrder
			MultiMap<int, ChariObject> pList = new MultiMap<int, ChariObject> ();
			// Copies the execution map so that children which add or remove others during their
			// update don't change the collection being enumerated.
			foreach (KeyValuePair<int, List<ChariObject>> kvPair in mChildrenExecutionMap) {
				foreach (ChariObject pChild in kvPair.Value) {
					pList.Add (kvPair.Key, pChild);
				}
			}

			//  Child Execution
			foreach (KeyValuePair<int, List<ChariObject>> kvPair in pList) {
				// pChild might be deleted
				foreach (ChariObject pChild in kvPair.Value) {
					// While paused, only children flagged FLAG_PAUSE_EFFECTIVE are updated.
					if (!mPause) {
						pChild.updateFrame ();
					} else {
						if ((pChild.getFlag () & ChariObject.FLAG_PAUSE_EFFECTIVE) != 0)
							pChild.updateFrame ();
					}
				}
			}

			// Non-executing children get initialize once here; after the list is cleared they are
			// never called again unless added once more.
			foreach (ChariObject pChild in mChildrenNotExecutionMap) {
				pChild.initialize ();
			}
			mChildrenNotExecutionMap.Clear ();

			List<ChariObject> pTerminatedList = new List<ChariObject> ();
			foreach (ChariObject pChild in mChildrenMap) {
				if (pChild.isTerminated ())
					pTerminatedList.Add (pChild);
			}
			// Terminated children are removed from every list first, and only then finalized and
			// disposed, so no list still refers to a disposed child.
			if (pTerminatedList.Count != 0) {
				removeTerminatedChildren (ref mChildrenMap);
				removeTerminatedChildren (mChildrenExecutionMap);
				removeTerminatedChildren (ref mChildrenTriggerMap);
				removeTerminatedChildren (ref mChildrenDrawMap);
				removeTerminatedChildren (ref mChildrenDrawLowerMap);
				removeTerminatedChildren (ref mChildrenDrawTextMap);

				for (int a = 0; a < (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_SIZE; a ++) {
					List<ChariObject> list = mTypedList [a];
					// Passing the local copy works because the method changes the same list object
					// in place.
					removeTerminatedChildren (ref list);
				}

				foreach (ChariObject pChild in pTerminatedList) {
					pChild.finalize ();
					pChild.Dispose ();
				}

				pTerminatedList.Clear ();
			}

			//  not Pause
			if (!mPause) {
				// Collisions are checked only when unpaused, and a child terminated earlier in
				// this loop is skipped.
				foreach (ChariObject ppChild in mChildrenTriggerMap) {
					ChariObject pParentTriggerObject = ppChild;
					if (!pParentTriggerObject.isTerminated ())
						pParentTriggerObject.checkCollision ();
				}
			}
		}

		/// <summary>
		/// Unlike drawLower and drawText, this pass runs whatever mDrawMode is.
		/// </summary>
		public void draw ()
		{
			foreach (ChariObject pChild in mChildrenDrawMap) {
				if (!pChild.isTerminated ())
					pChild.draw ();
			}
		}

		public void drawLower (ref IGraphicsServer pGraphicsServer)
		{
			// Lower layer children draw only when mDrawMode is 0.
			if (0 == mDrawMode) {
				foreach (ChariObject pChild in mChildrenDrawLowerMap) {
					if (!pChild.isTerminated ())
						pChild.drawLower ();
				}
			}
		}

		public void drawText (ref IGraphicsServer pGraphicsServer)
		{
			if (0 == mDrawMode) {
				foreach (ChariObject pChild in mChildrenDrawTextMap) {
					if (!pChild.isTerminated ())
						pChild.drawText ();
				}
			}
		}

		/// <summary>
		/// The editing calls from here to selectedDelete are forwarded to each live child in the
		/// master list.
		/// </summary>
		public override void editAddOffset (Vector2 pos, Vector2 offset)
		{
			foreach (ChariObject pChild in mChildrenMap) {
				if (!pChild.isTerminated ())
					pChild.editAddOffset (pos, offset);
			}
		}

		public override void selectedAddOffset (Vector2 offset)
		{
			foreach (ChariObject pChild in mChildrenMap) {
				if (!pChild.isTerminated ())
					pChild.selectedAddOffset (offset);
			}
		}

		public override void unselectAll ()
		{
			foreach (ChariObject pChild in mChildrenMap) {
				if (!pChild.isTerminated ())
					pChild.unselectAll ();
			}
		}

		/// <summary>
		/// Returns the total of the counts reported by the live children.
		/// </summary>
		public override int setSelected (Vector2 min, Vector2 max, bool select)
		{
			int count = 0;
			foreach (ChariObject pChild in mChildrenMap) {
				if (!pChild.isTerminated ())
					count += pChild.setSelected (min, max, select);
			}

			return count;
		}

		public override void selectedDelete ()
		{
			foreach (ChariObject pChild in mChildrenMap) {
				if (!pChild.isTerminated ())
					pChild.selectedDelete ();
			}
		}

		/// <summary>
		/// Does nothing unless initialized; it restarts each child, then itself, and clears
		/// mInitialized, but keeps the lists.
		/// </summary>
		public override void restart ()
		{
			if (!mInitialized)
				return;

			foreach (ChariObject pChild in mChildrenMap) {
				pChild.restart ();
			}

			onRestart ();
			mInitialized = false;
		}

		/// <summary>
		/// Children are finalized first; removeAllChildren then disposes those held in typed lists.
		/// </summary>
		public virtual void finalize ()
		{
			if (!mInitialized)
				return;

			foreach (ChariObject pChild in mChildrenMap) {
				pChild.finalize ();
			}

			removeAllChildren ();
			onFinalize ();
			mInitialized = false;
		}

		/// <summary>
		/// Null is ignored. By default the child joins at the next updateFrame; immediate registers
		/// it at once.
		/// </summary>
		public void addChild (ChariObject pChild, bool immediate = false)
		{
			if (pChild == null)
				return;

			if (immediate)
				addChildInternal (ref pChild);
			else
				mAttachList.Add (pChild);
		}

		/// <summary>
		/// Removes the child from the pending list and from every role list, without finalizing or
		/// disposing it.
		/// </summary>
		public override void removeChild (ref ChariObject pChild)
		{
			if (pChild == null)
				return;

			removeChild (ref pChild, ref mAttachList);
			removeChild (ref pChild, ref mChildrenMap);
			removeChild (pChild, mChildrenExecutionMap);
			removeChild (ref pChild, ref mChildrenTriggerMap);
			removeChild (ref pChild, ref mChildrenDrawMap);
			removeChild (ref pChild, ref mChildrenDrawLowerMap);
			removeChild (ref pChild, ref mChildrenDrawTextMap);

			int Type = pChild.getType ();
			if (0 <= Type && Type < (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_SIZE)
				removeChild (ref pChild, mTypedList [Type]);
		}

		public void removeChild (ref ChariObject pChild, List<ChariObject> childrenMap)
		{
			// Scans from the end; each match removes one equal entry, so every duplicate is
			// removed by the end of the loop.
			for (int i = childrenMap.Count - 1; i >= 0; --i) {
				ChariObject pItem = childrenMap [i];
				if (pItem == pChild) {
					childrenMap.Remove (pItem);
				}
			}
		}

		public void removeChild (ref ChariObject pChild, ref List<ChariObject> childrenList)
		{
			for (int i = childrenList.Count - 1; i >= 0; --i) {
				ChariObject pItem = childrenList [i];
				if (pItem == pChild) {
					childrenList.Remove (pItem);
				}
			}
		}

		public void removeChild (ChariObject pChild, MultiMap<int,ChariObject> childrenMap)
		{
			childrenMap.Remove (pChild);
		}

		/// <summary>
		/// Collects first and removes afterwards, since removing inside the foreach would throw
		/// InvalidOperationException.
		/// </summary>
		public void removeTerminatedChildren (ref List<ChariObject> list)
		{
			List<ChariObject> subList = new List<ChariObject> ();
			foreach (ChariObject pChild in list) {
				if (pChild.isTerminated ())
					subList.Add (pChild);
			}
			foreach (ChariObject pChild in subList) {
				list.Remove (pChild);
			}
			subList.Clear ();
		}

		public void removeTerminatedChildren (MultiMap<int,ChariObject> list)
		{
			List<ChariObject> subList = new List<ChariObject> ();
			foreach (KeyValuePair<int, List<ChariObject>> pair in list) {
				foreach (ChariObject pChild in pair.Value) {
					if (pChild.isTerminated ()) {
						subList.Add (pChild);
					}
				}
			}

			foreach (ChariObject pChild in subList) {
				list.Remove (pChild);
			}
			subList.Clear ();
		}

		/// <summary>
		/// Only children in a typed list are disposed here.
		/// </summary>
		public void removeAllChildren ()
		{
			mChildrenMap.Clear ();
			mChildrenExecutionMap.Clear ();
			mChildrenTriggerMap.Clear ();
			mChildrenDrawMap.Clear ();
			mChildrenDrawLowerMap.Clear ();
			mChildrenDrawTextMap.Clear ();

			for (int a = 0; a < (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_SIZE; a ++) {
				foreach (ChariObject pChild in mTypedList[a]) {
					pChild.Dispose ();
				}
				mTypedList [a].Clear ();
			}
			// The outer list is emptied as well, so getTypedList returns null for every type until
			// onInitialize builds it again.
			mTypedList.Clear ();
		}

		public List<ChariObject> getTypedList (CHARI_OBJECT_TYPE_ENUM type)
		{
			// Returns null for a type out of range, or after removeAllChildren has emptied
			// mTypedList.
			if ((int)type < 0 || mTypedList.Count <= (int)type) {
				return (null);
			} else
				return (mTypedList [(int)type]);
		}

		/// <summary>
		/// The earliest attached child still registered under that type, or null if there is none.
		/// </summary>
		public ChariObject getTypedFirstObject (CHARI_OBJECT_TYPE_ENUM type)
		{
			List<ChariObject> list = getTypedList (type);
			if (list != null && list.Count >= 1)
				return (list [0]);
			else
				return (null);
		}

		public SoundPlayer getSoundPlayer ()
		{
			return (mpSoundPlayer);
		}

		public int getVsyncCounter ()
		{
			return (mVsyncCounter);
		}

		public int getUpdateCounter ()
		{
			return (mUpdateCounter);
		}

		public float getTimeTime ()
		{
			return (mTimeTime);
		}

		public virtual TimeSpan getTimeSpan ()
		{
			return (mTimeSpan);
		}

		public ChariConst.GAMEMODE_ENUM getGameMode ()
		{
			return (mGameMode);
		}

		public int getDrawMode ()
		{
			return (mDrawMode);
		}

		public float getHalfParallaxDot ()
		{
			return (mHalfParallaxDot);
		}

		public float getDistanceToLevel ()
		{
			return (mDistanceToLevel);
		}

		/// <summary>
		/// Affects the counters and game time, which children update, and whether collisions are
		/// checked.
		/// </summary>
		public void SetPause (bool pause)
		{
			mPause = pause;
		}

	}

	public class ChariParts
	{
		public ChariParts ()
		{
		}
	}


}
