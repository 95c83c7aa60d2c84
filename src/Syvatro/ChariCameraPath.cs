using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	/// <summary>
	/// Camera heights along the course. Each point is (start X, camera Y, end X, follow speed):
	/// while the rider's X lies in [start X, end X) the camera eases toward that Y at that speed,
	/// and past the path it follows the rider again.
	/// </summary>
	public class ChariCameraPath : ChariObject
	{
		List<Vector4> mPointList = new List<Vector4>();
		ChariVehicle mpPlayer;
		ChariCamera mpCamera;

		public ChariCameraPath()
		{
			setType(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA_PATH);
			setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_CAMERA_PATH);
			setTriggerOrder((int)_COT_.CHARI_OBJECT_TRIG_CAMERA_PATH);
			setDrawOrder(-1);
			setDrawLowerOrder(-1);
			setDrawTextOrder(-1);
		}

		public void setCameraPathPoints(List<float> points)
		{
			for (int i = 0; i + 3 < points.Count; i += 4) {
				mPointList.Add(new Vector4(points[i], points[i + 1], points[i + 2], points[i + 3]));
			}
		}

		public Vector4 getPoint(int index)
		{
			return mPointList[index];
		}

		public override void onInitialize()
		{
			mpPlayer = (ChariVehicle)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
			mpCamera = (ChariCamera)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
		}

		public override void onCheckCollision()
		{
			float x = mpPlayer.getPos().X;
			ChariCameraPath current = null;
			int index = 0;
			mpCamera.getCurrentPath(ref current, ref index);
			for (int i = 0; i < mPointList.Count; i++) {
				if (mPointList[i].X <= x && x < mPointList[i].Z) {
					mpCamera.setCurrentPath(this, i);
					return;
				}
			}
			if (current == this) mpCamera.setCurrentPath(null, 0);
		}

		public override ChariObject onDupeWithOffset(ref Vector2 offset)
		{
			ChariCameraPath path = new ChariCameraPath();
			foreach (Vector4 p in mPointList) {
				path.mPointList.Add(new Vector4(p.X + offset.X, p.Y + offset.Y, p.Z + offset.X, p.W));
			}
			return path;
		}
	}
}
