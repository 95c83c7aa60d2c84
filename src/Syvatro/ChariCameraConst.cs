/*
 * Compile-time float constants for the camera's size, scale, screen offsets, follow speeds,
 * margins, texture zoom and fixed time step; because they are const, their values are copied into
 * every place that reads them, so changing one needs those users rebuilt.
 */
namespace Syvatro
{
	/**
	 *  @brief カメラ定数クラス
	 */
	public static class  ChariCameraConst
{
	public const float	s_camHeight 					= 50f;
 
	public const float	s_camWidth 						= 88.23529f;
 
	public const float	s_camFactorScale 				= 5.44f;
 
	public const float	s_camFactorOffsetX 				= 480f;
	public const float	s_camFactorDebugOffsetX 		= 160f;
	public const float	s_camFactorOffsetY 				= 272f;	//	576 / 2 - 16
	public const float	s_camVerticalOffset 			= 0.3f;
	public const float	s_camHorizontalOffset 			= 0.5f;
	public const float	s_camHorizontalOffsetLimitLeft 	= 0.9791667f;
	public const float	s_camHorizontalOffsetLimitRight = -0.9791667f;		//	-s_camHorizontalOffsetLimitLeft
	public const float	s_camHorizontalOffsetSpeed 		= 0.1f / 15f;
 
	public const float	s_camVerticalUpSpeed 			= 6f;
	/// <summary>
	/// Tied to the up speed, so downward movement is always twice as fast: 6 * 2 = 12.
	/// </summary>
	public const float	s_camVerticalDownSpeed  		= s_camVerticalUpSpeed * 2f;
	public const float	s_camUpMargin 					= 3f;
	public const float	s_camDownMargin 				= 0.8f;
 
	public const float	s_camTexZoom 					= 0.18382353f;
 
	/// <summary>
	/// Evaluates at compile time to 384 / 320 * 2 = 2.4.
	/// </summary>
	public const float	s_camFactorScale3DS 			= ( 384f / 320f * 2f );
	public const float	s_camTexZoom3DS 				= 0.41666666f;
 
	/// <summary>
	/// 1 / 40 = 0.025, i.e. forty steps make one unit of time.
	/// </summary>
	public const float	s_fixedDeltaTime 				= 1.0f / 40f;
}
}
