using Sce.PlayStation.Core;

namespace Syvatro
{
	/// <summary>
	/// Blocks swinging on a sine wave, each (X, Y, Z, width, height, amplitude X, amplitude Y,
	/// period in seconds) with X, Y the centre of the swing: at course time t a block stands at
	/// (X, Y) + amplitude * sin(2 pi t / period). ChariRaycast takes its top as a floor while its Z
	/// is below 10. Read, kept, copied and drawn as ChariGimmickMovingBlock (texture 143: there is
	/// none of its own), with the amplitude in mMove and the period in mTime.
	/// </summary>
	public class ChariGimmickSinMovingBlock : ChariGimmickMovingBlock
	{
		public ChariGimmickSinMovingBlock()
		{
			setType(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_SIN_MOVING_BLOCK);
			setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_GIMMICK_SIN_MOVING_BLOCK);
			setTriggerOrder((int)_COT_.CHARI_OBJECT_TRIG_GIMMICK_SIN_MOVING_BLOCK);
			setDrawOrder((int)_COD_.CHARI_OBJECT_DRAW_GIMMICK_SIN_MOVING_BLOCK);
			setDrawLowerOrder((int)_CODD_.CHARI_OBJECT_DLOW_GIMMICK_SIN_MOVING_BLOCK);
			setDrawTextOrder((int)_COD_DT_.CHARI_OBJECT_DTXT_GIMMICK_SIN_MOVING_BLOCK);
			mDrawName = "sinmovingblock";
		}

		protected override float getMoveRate(float t, float period)
		{
			return FMath.Sin(2.0f * FMath.PI * t / period);
		}

		protected override ChariGimmickMovingBlock newBlock()
		{
			return new ChariGimmickSinMovingBlock();
		}
	}
}
