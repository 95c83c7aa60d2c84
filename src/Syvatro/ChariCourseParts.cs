/*
 * Holds one course part: its bounds, start and end heights and the objects that belong to it. The
 * generator keeps template instances and registers offset copies built by onDupeWithOffset. Each
 * registered copy watches the player, and once the player is far enough past its right edge it
 * terminates its listed objects with their descendants and then itself. onRestart does the same
 * teardown at once.
 */
using System.Collections.Generic;
using Sce.PlayStation.Core;

namespace Syvatro
{
  public class ChariCourseParts : ChariObject
  {
    /// <summary>
    /// Same distance as the generator's lookahead, about 176.47 units, so a part is dropped behind
    /// the player by the margin at which parts are created ahead.
    /// </summary>
    private const float sRemoveOffset = (960.0f / 1088.0f) * 200.0f;

    private List<ChariObject>          mList = new List<ChariObject>();
    public int sAddCoursePartsCount = 0;
    //coursePartsInfo.xlsx

    public float              mOrgMinX;// = points[0].x;  float   Org.X 
    public float              mOrgMaxX;// = points[0].y;  float   Org.Y 

    public float              mStartHeight;// = points[3].x   float   StrtVal
    public float              mEndHeight;//   = points[3].y   float   EndVal

    public Vector2             mMin;//      =        Vector2    Min.X,Min.Y
    public Vector2             mMax;//      =        Vector2    Max.X,Max.Y

    public ChariVehicle          mpPlayer;
    public ChariCamera           mpCamera;

    public ChariSceneName         mpSceneName;


    public List<ChariObject> getChariObjectList()
    {
      return mList;
    }

    public Vector2 getCoursePartsMin()
    {
      return mMin;
    }

    public Vector2 getCoursePartsMax()
    {
      return mMax;
    }

    public float getCoursePartsStartHeight()
    {
      return mStartHeight;
    }

    public float getCoursePartsEndHeight()
    {
      return mEndHeight;
    }


    public ChariCourseParts()
    {
      setType( ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_COURSE_PARTS );
      setExecutionOrder( 2 );
      setTriggerOrder( -1 );
      setDrawOrder( -1 );
      setDrawLowerOrder( -1 );
      setDrawTextOrder( 3 );
    }

    /// <summary>
    /// Expects at least four points, each packing two values as (X, Y): [0] the origin span, [1]
    /// the X range, [2] the Y range and [3] the start and end heights. For example, points[1] =
    /// (-350, 350) sets mMin.X to -350 and mMax.X to 350.
    /// </summary>
    public void setCoursePartsInfo( List<Vector2> points )
    {
      mOrgMinX = points[0].X;
      mOrgMaxX = points[0].Y;

      float minX = points[1].X;
      float maxX = points[1].Y;
      float minY = points[2].X;
      float maxY = points[2].Y;

      mStartHeight = points[3].X;
      mEndHeight = points[3].Y;

      //set min,max
      mMin.X = minX;
      mMin.Y = minY;
      mMax.X = maxX;
      mMax.Y = maxY;
    }



    public void addCoursePartsObject( ChariObject pChariObject )
    {
      mList.Add( pChariObject );
    }

    public override void onInitialize()
    {
      var pChariComponentRoot = ChariComponent.getRoot();
      mpPlayer = (ChariVehicle)pChariComponentRoot.getTypedFirstObject( CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE );
      mpCamera = (ChariCamera)pChariComponentRoot.getTypedFirstObject( CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA );
    }

    public override void onRestart()
    {
      {
        terminateObjectsInList();
        terminate();
      }
    }

    public override void onFinalize()
    {
    }

    public override void onUpdateFrame()
    {
      if ( mpPlayer.isInitialized() )
      {
        // For copies made by onDupeWithOffset, mMax.X is in world coordinates, so a part ending at
        // X 1400 is removed once the player passes about 1576.5.
        if ( mpPlayer.getPos().X - sRemoveOffset > mMax.X )
        {
          terminateObjectsInList();
          terminate();
        }
      }
    }

    public void finalizeObjectsInList()
    {
      foreach ( ChariObject pObject in mList )
      {
        finalizeDescendant( pObject.getChild2() );
        pObject.finalize();
      }
    }

    public void terminateObjectsInList()
    {
      foreach ( ChariObject pObject in mList )
      {
        terminateDescendant( pObject.getChild2() );
        pObject.terminate();
      }
    }

    /// <summary>
    /// Post-order walk of the child/sibling chain: a node's children and later siblings are
    /// finalized before the node, so the deepest objects go first.
    /// </summary>
    public void finalizeDescendant( ChariObject pObject )
    {
      if ( pObject == null ) return;
      finalizeDescendant( pObject.getChild2() );
      finalizeDescendant( pObject.getSibling2() );

      pObject.finalize();
    }

    /// <summary>
    /// Same traversal as finalizeDescendant, calling terminate instead.
    /// </summary>
    private void terminateDescendant( ChariObject pObject )
    {
      if ( pObject == null ) return;
      terminateDescendant( pObject.getChild2() );
      terminateDescendant( pObject.getSibling2() );

      pObject.terminate();
    }

    /// <summary>
    /// Bounds shift by the full offset and heights by offset.Y only, while the origin span is
    /// copied unchanged; mMax (400, 40) with offset (1000, 30) becomes (1400, 70). The object list
    /// starts empty and the caller adds the duplicated objects.
    /// </summary>
    public override ChariObject onDupeWithOffset( ref Vector2 offset )
    {
      ChariCourseParts newObject = new ChariCourseParts();
      newObject.mOrgMinX = mOrgMinX;
      newObject.mOrgMaxX = mOrgMaxX;
      newObject.mMin = mMin + offset;
      newObject.mMax = mMax + offset;
      newObject.mStartHeight = mStartHeight + offset.Y;
      newObject.mEndHeight = mEndHeight + offset.Y;
      return newObject;
    }
  }
}
