/*
 * Builds an endless course by appending copies of template course parts ahead of the player.
 * Templates come in through addCourseParts and are split into an up pool and a down pool by the
 * sign of their end height, with per-level weight totals kept alongside. onInitialize lays a flat
 * starting floor and records where it ends. After that, onUpdateFrame keeps calling generate,
 * which asks selectCourseParts for a template by weighted random choice at the current score
 * level. generate duplicates that template and its objects at the running end position, then
 * advances the position and height.
 */
using System.Collections.Generic;
using Sce.PlayStation.Core;

namespace Syvatro
{
  public class ChariCourseGenerator : ChariObject
  {
    public const int  sLevelCount         = 10      ;
    public const int  sLevelupScore       = 800     ;
    public const int  sHardStartLevel     = 5       ;
    public const float sGrandPrixScoreRatio    = 0.5f    ; /* 20000点が320メートルだから */
    public const float sGrandPrixSpeedIncreases = 0.5f;
    public const  float sGrandPrixLevelUpInterval = 125f;
    /// <summary>
    /// Lookahead distance of about 176.47 units: parts keep being generated until the course end
    /// lies this far beyond the player's X.
    /// </summary>
    public const  float sGenerateOffset           = (960.0f / 1088.0f) * 200.0f;

    public TinyMt                             mTinyMt;
    public ChariGameManager                  mpGameManager;
    public ChariVehicle                       mpPlayer;

    /// <summary>
    /// mLastPos is the X where the next part is placed and mLastHeight the accumulated height
    /// there; generate advances both after each part.
    /// </summary>
    public float                               mLastPos;
    public float                               mLastHeight;
    public int                                mPartsNumUp;
    public int                                mPartsNumDown;
    public int                                mPartsIndexUp;
    public int                                mPartsIndexDown;
    public int sPrevPartsNumUp;
    public int sPrevPartsNumDown;
    public int sPrevPartsIndexUp;
    public int sPrevPartsIndexDown;

    public int                                mLevel;
    /// <summary>
    /// Per-level sums of the weights of every part in each pool; selectCourseParts uses the current
    /// level's sum as the range of its random draw.
    /// </summary>
    public int[]                               mTotalValueUp = new int[sLevelCount];
    public int[]                               mTotalValueDown = new int[sLevelCount];

    public List<PartsAndFreq>          mChariCoursePartsVectorUp = new List<PartsAndFreq>();
    public List<PartsAndFreq>          mChariCoursePartsVectorDown = new List<PartsAndFreq>();

    /// <summary>
    /// A template part paired with its selection weight at each of the sLevelCount levels.
    /// </summary>
    public class PartsAndFreq
    {
      public ChariCourseParts                   mpParts; // balkFileInfo.name
      public byte[]                               mFreq = new byte[sLevelCount];
      public byte[]                            mPadding = new byte[2];
    };

    public ChariCourseGenerator()
    {
      setType( ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_COURSE_GENERATOR );
      setExecutionOrder( 1 );
      setTriggerOrder( -1 );
      setDrawOrder( -1 );
      setDrawLowerOrder( -1 );
      setDrawTextOrder( -1 );
      for ( int i = 0; i < sLevelCount; i++ )
      {
        mTotalValueUp[i] = 0;
        mTotalValueDown[i] = 0;
      }
    }

    /// <summary>
    /// Copies the first sLevelCount weights, so pFreq must hold at least that many. Parts ending at
    /// height 0 or above join the up pool and negative ones the down pool; e.g. end heights 0 and
    /// 12 count as up, -5 as down. Only the chosen pool's per-level totals grow by the weights.
    /// </summary>
    public void addCourseParts( ChariCourseParts pChariCourseParts, ref byte[] pFreq )
    {
      float endHeight = pChariCourseParts.getCoursePartsEndHeight();
      PartsAndFreq pf = new PartsAndFreq();
      pf.mpParts = pChariCourseParts;
      for ( int i = 0; i < sLevelCount; i++ )
      {
        pf.mFreq[i] = pFreq[i];
      }
      if ( endHeight >= 0 )
      {
        mChariCoursePartsVectorUp.Add( pf );
        for ( int i = 0; i < sLevelCount; i++ )
        {
          mTotalValueUp[i] += pFreq[i];
        }
      }
      else
      {
        mChariCoursePartsVectorDown.Add( pf );
        for ( int i = 0; i < sLevelCount; i++ )
        {
          mTotalValueDown[i] += pFreq[i];
        }
      }
    }

    /// <summary>
    /// mTinyMt is created only in onInitialize, so this expects onInitialize to have run; both
    /// template pools are emptied first.
    /// </summary>
    public void onFinalize()
    {
      deleteChariCourseParts( mChariCoursePartsVectorUp );
      deleteChariCourseParts( mChariCoursePartsVectorDown );

      mTinyMt.Finalize();
    }

    /// <summary>
    /// For each template, removes the descendants of every object in its list, then empties the
    /// pool so no template stays selectable.
    /// </summary>
    public void deleteChariCourseParts( List<PartsAndFreq> refChariCoursePartsVector )
    {
      foreach ( PartsAndFreq pf in refChariCoursePartsVector )
      {
        ChariCourseParts                      pChariCourseParts = pf.mpParts;
        List<ChariObject> list = pChariCourseParts.getChariObjectList();

        foreach ( ChariObject pChariObject in list )
        {
          pChariObject.deleteAllDescendant2();
        }
      }
      refChariCoursePartsVector.Clear();
    }

    public override void onInitialize()
    {
      ChariComponent                           pChariComponentRoot = ChariComponent.getRoot();
      mpGameManager = (ChariGameManager)pChariComponentRoot.getTypedFirstObject( CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GAME_MANAGER );
      mpPlayer = (ChariVehicle)pChariComponentRoot.getTypedFirstObject( CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE );

      // The first piece is a flat floor from X -350 to 350 plus 50 per level offset, so offset 2
      // ends at 450 and the player starts on level ground before any generated part.
      float initialX = -350.0f;
      float initialEndX = (350.0f + mpGameManager.getLevelOffset() * 50);
      float initialHeight = 0.0f;
      float leftHeight = initialHeight;
      float rightHeight = initialHeight;
      List<float> floatArray = new List<float>();
      floatArray.Add( initialX );
      floatArray.Add( initialHeight );
      floatArray.Add( initialEndX );
      floatArray.Add( initialHeight );
      var pChariFloor = new ChariFloor();
      pChariFloor.setFloorPoints( floatArray,0  ,0,0);
      pChariComponentRoot.addChild( pChariFloor ,true);

      // The four points follow the layout setCoursePartsInfo reads: origin span (0, width), X
      // range, Y range (here the two equal heights), and start and end heights; for offset 0 they
      // are (0,700), (-350,350), (0,0), (0,0).
      List<Vector2> points = new List<Vector2>();
      Vector2 temp;
      temp.X = 0;
      temp.Y = initialEndX - initialX;
      points.Add( temp );
      temp.X = initialX;
      temp.Y = initialEndX;
      points.Add( temp );
      temp.X = leftHeight;
      temp.Y = rightHeight;
      points.Add( temp );
      temp.X = initialHeight;
      temp.Y = initialHeight;
      points.Add( temp );

      ChariCourseParts pChariCourseParts = new ChariCourseParts();
      pChariCourseParts.setCoursePartsInfo( points );
      // The floor goes into the part's list so the part terminates it once the player has passed.
      pChariCourseParts.addCoursePartsObject( pChariFloor );


      pChariComponentRoot.addChild( pChariCourseParts ,true);

      mLastPos = initialEndX;
      mLastHeight = initialHeight;

      mTinyMt = new TinyMt();
      mTinyMt.Initialize();

      // When both pool sizes match those saved by an earlier run, the indices resume two before
      // the saved ones, floored at 0; otherwise the sizes are saved and the indices restart at 0.
      mPartsNumUp = mChariCoursePartsVectorUp.Count;
      mPartsNumDown = mChariCoursePartsVectorDown.Count;
      if ( ( sPrevPartsNumUp == mPartsNumUp ) &&  ( sPrevPartsNumDown == mPartsNumDown ) )
      {        
        mPartsIndexUp = sPrevPartsIndexUp - 2; /* create speeding up, */
        mPartsIndexDown = sPrevPartsIndexDown - 2;
        if ( mPartsIndexUp < 0 )
        {
          mPartsIndexUp = 0;
        }
        if ( mPartsIndexDown < 0 )
        {
          mPartsIndexDown = 0;
        }
      }
      else
      {
        sPrevPartsNumUp = mPartsNumUp;
        sPrevPartsNumDown = mPartsNumDown;
        mPartsIndexUp = 0;
        mPartsIndexDown = 0; /* create speeding up, */
      }
      mLevel = 0;
    }

    public override void onUpdateFrame()
    {
      if ( mpPlayer.isInitialized() )
      {
        Vector2 playerPos = mpPlayer.getPos();
        // Loops so that a large jump in player X within one frame is filled in full; each generate
        // moves mLastPos by the chosen part's max X, which must be positive for the loop to end.
        while ( playerPos.X + sGenerateOffset > mLastPos )
        {
          generate();
        }
      }
    }

    /// <summary>
    /// Template coordinates are relative: the duplicate and each of its objects are registered at
    /// offset (mLastPos, mLastHeight), and the object copies go into the duplicate's list so they
    /// are terminated with it. Then the end advances by the template's max X and end height; e.g. a
    /// part with max X 400 and end height -20 placed at (1000, 30) leaves the end at (1400, 10).
    /// </summary>
    public void generate()
    {
      ChariCourseParts pChariCourseParts = selectCourseParts();
      Vector2 min = pChariCourseParts.getCoursePartsMin();
      Vector2 max = pChariCourseParts.getCoursePartsMax();
      float startHeight = pChariCourseParts.getCoursePartsStartHeight();
      float endHeight = pChariCourseParts.getCoursePartsEndHeight();

      Vector2 offsetPosition = new Vector2( mLastPos, mLastHeight );
      var pChariComponentRoot = ChariComponent.getRoot();
      ChariCourseParts pRegistObject = (ChariCourseParts)pChariCourseParts.duplicateAndRegist( pChariComponentRoot, ref offsetPosition, null );

      List<ChariObject> courseObjectlist = pChariCourseParts.getChariObjectList();


      //add the children
      foreach ( ChariObject currentObject in courseObjectlist )
      {
        ChariObject pDupObject = currentObject.duplicateAndRegist( pChariComponentRoot, ref offsetPosition, null );
        pRegistObject.addCoursePartsObject( pDupObject );
      }
      mLastPos += max.X;
      mLastHeight += endHeight;
    }


    public ChariCourseParts selectCourseParts()
    {
      int score = mpGameManager.GetScore();
      // Level is score / 800 plus the game manager's level offset, capped at 9; score 2500 with
      // offset 1 gives 3 + 1 = 4.
      int level = score / sLevelupScore + mpGameManager.getLevelOffset();
      if ( level > 9 )
      {
        level = 9;
      }
      if ( mLevel != level )
      {
        mLevel = level;
      }

      ChariCourseParts selectChariCourseParts = null;

      // Picks the pool that pulls the height back toward zero: the down pool above 0, the up pool
      // at or below 0, and the other pool when the preferred one is empty.
      bool up;
      if ( mLastHeight > 0.0f )
      {
        if ( mPartsNumDown != 0 )
        {
          up = false;
        }
        else
        {
          up = true;
        }
      }
      else
      {
        if ( mPartsNumUp != 0 )
        {
          up = true;
        }
        else
        {
          up = false;
        }
      }

      if ( up )
      {
        // If the current level has no weight, total comes from the first level, counting from 0,
        // that has any, or is 1 when none does, so the modulus never divides by zero.
        int sum = 0, total = mTotalValueUp[mLevel];
        if ( total == 0 )
        {
          int i = 0;
          while ( total == 0 )
          {
            total = mTotalValueUp[i];
            i++;
            if ( i >= sLevelCount )
            {
              break;
            }
          }

          if ( total == 0 ) total = 1; /* 0で割るエラー回避 */
        }
        // Weighted pick: the first part whose running sum of current-level weights exceeds val
        // wins. With weights 3, 0, 5 the total is 8; val 4 skips the first part (sum 3) and the
        // second (still 3) and takes the third (sum 8).
        int val = mTinyMt.GenerateRandomF32() % total;
        int size = mChariCoursePartsVectorUp.Count;
        for ( int i = 0; i < size; i++ )
        {
          PartsAndFreq tempPartsAndFreq = mChariCoursePartsVectorUp[i];
          sum += tempPartsAndFreq.mFreq[mLevel];
          if ( val < sum )
          {
            selectChariCourseParts = tempPartsAndFreq.mpParts;
            break;
          }
        }
        // Reached when the current level's weights never sum past val, as when total was taken
        // from another level; a uniform pick over the pool is used instead.
        if ( selectChariCourseParts == null )
        {
          // if your code reaches here, each freq is 0 so that code executor will find as default.
          int index = mTinyMt.GenerateRandomF32() % mPartsNumUp; 
          // 絶縛上り. This retries until index 0 is avoided, unless that is the pool's only part.
          while ( index == 0 && mPartsNumUp > 1 ) /* 絶縛上り */
          {
            index = mTinyMt.GenerateRandomF32() % mPartsNumUp;
          }
          selectChariCourseParts = mChariCoursePartsVectorUp[index].mpParts;
        }
      }
      else
      {
        // Same steps as the up pool above, using the down pool's totals and weights.
        int sum = 0, total = mTotalValueDown[mLevel];
        if ( total == 0 )
        {
          int i = 0;
          while ( total == 0 )
          {
            total = mTotalValueDown[i];
            i++;
            if ( i >= sLevelCount )
            {
              break;
            }
          }

          if ( total == 0 ) total = 1; /* 0で割るエラー回避 */
        }
        int val = mTinyMt.GenerateRandomF32() % total;
        int size = mChariCoursePartsVectorDown.Count;
        for ( int i = 0; i < size; i++ )
        {
          PartsAndFreq tempPartsAndFreq = mChariCoursePartsVectorDown[i];
          sum += tempPartsAndFreq.mFreq[mLevel];
          if ( val < sum )
          {
            selectChariCourseParts = tempPartsAndFreq.mpParts;
            break;
          }
        }
        if ( selectChariCourseParts == null )
        {
          // As in the up pool, index 0 is redrawn unless it is the pool's only part.
          int index = mTinyMt.GenerateRandomF32() % mPartsNumDown;
          while ( index == 0 && mPartsNumDown > 1 )
          {
            index = mTinyMt.GenerateRandomF32() % mPartsNumDown;
          }
          selectChariCourseParts = mChariCoursePartsVectorDown[index].mpParts;
        }
      }
      return selectChariCourseParts;
    }
  }
}
