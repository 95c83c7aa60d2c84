namespace Syvatro
{
	/// <summary>
	/// Other names under which the course objects ask for the orders and flags that ChariObject
	/// declares (_COE_, _COT_, _COD_, _CODD_, _COD_DT_, _CF_) and ChariConst (GimmickFlags*). Every
	/// value is taken from there; ChariConst derives from this class so that ChariObject and its
	/// subclasses see the names unqualified.
	/// </summary>
	public class ChariDefinition
	{
		public const int CHARI_COMPONENT_NONE_ORDER = -1;
		public const int FLAG_PAUSE_EFFECTIVE = (int)ChariObject._CF_.CHARI_FLAG_IGNORE_PAUSE;

		public enum CHARI_EXECUTION_ORDER_ENUM {
			CHARI_EXECUTION_ORDER_RAYCAST = (int)ChariObject._COE_.CHARI_OBJECT_EXEC_RAYCAST,
			CHARI_EXECUTION_ORDER_CAMERA = (int)ChariObject._COE_.CHARI_OBJECT_EXEC_CAMERA,
		}
		public enum CHARI_TASK_ORDER_ENUM {
			CHARI_TASK_ORDER_QUICKSAND = (int)ChariObject._COE_.CHARI_OBJECT_EXEC_GIMMICK_QUICKSAND,
		}
		public enum CHARI_TRIGGER_ORDER_ENUM {
			CHARI_TRIGGER_ORDER_QUICKSAND = (int)ChariObject._COT_.CHARI_OBJECT_TRIG_GIMMICK_QUICKSAND,
		}
		public enum CHARI_DRAW_LOWER_ORDER {
			CHARI_DRAW_LOWER_ORDER_CAMERA = (int)ChariObject._CODD_.CHARI_OBJECT_DLOW_CAMERA,
		}
		public enum CHARI_DRAW_TEXT_ORDER {
			CHARI_DRAW_TEXT_ORDER_CAMERA = (int)ChariObject._COD_DT_.CHARI_OBJECT_DTXT_CAMERA,
		}
		public enum DrawOrder {
			SAND = (int)ChariObject._COD_.CHARI_OBJECT_DRAW_GIMMICK_QUICKSAND,
			SAND_LOWER = (int)ChariObject._CODD_.CHARI_OBJECT_DLOW_GIMMICK_QUICKSAND,
		}
		public enum DrawTextOrder {
			NONE = (int)ChariObject._COD_DT_.CHARI_OBJECT_DTXT_GIMMICK_QUICKSAND,
		}
		public enum CHARI_DRAW_STAGE_ENUM {
			CHARI_DRAW_STAGE_BACK = (int)ChariObject._COD_.CHARI_OBJECT_DRAW_CLIFF,
			CHARI_DRAW_STAGE_GOAL = (int)ChariObject._COD_.CHARI_OBJECT_DRAW_GIMMICK_GOAL,
			CHARI_DRAW_ABOVE_PLAYER = (int)ChariObject._COD_.CHARI_OBJECT_DRAW_BILLBOARD,
			CHARI_DRAW_ABOVE_PLAYER_BACK = (int)ChariObject._CODD_.CHARI_OBJECT_DLOW_BILLBOARD,
		}
		// ChariGimmickCaber.OneBlock.mFlags (ChariRaycast tests 1 for enabled and 4 for active)
		public enum OneBlock_Flags {
			ENABLE = ChariConst.GimmickFlagsActive,
			EFFECT = ChariConst.GimmickFlagsAfterEffect,
			ACTIVE = ChariConst.GimmickFlagsLaunched,
		}
	}

	/// <summary>
	/// Item kinds of Achievement.ReportJewelGet, the values of ChariConst.CHARI_VEHICLE_TYPE_ENUM
	/// (the trident is the propeller item, the banner the glider item).
	/// </summary>
	public enum ERuleParameters {
		ITEM_ROCKET = (int)ChariConst.CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_ROCKET,
		ITEM_TRIDENT = (int)ChariConst.CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_PROPELLER,
		ITEM_BANNER = (int)ChariConst.CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_GLIDER,
	}
}
