/*
 * Compile-time debug switches plus a prize flag array; every switch here is set to false or zero.
 */
namespace Syvatro
{
	public class FenlerenDebugConst
	{
		/// <summary>
		/// Static and not readonly: four zeros that any code can edit or replace.
		/// </summary>
		public static int[] DEFAULT_FLAG_PRIZE_ARRAY = new int[4];

		#region debug 
		//-------------------------
		// デバッグ用
		//-------------------------
		// セーブデータ内の完了フラグのクリアを擬似的に完了させない用フラグ。
		// trueのときのみデフォルトで解除されるプライス。(デバッグ用)
		public const bool MAKE_FADE_OPEN									= false;

		// ベンダーロゴをスキップ
		public const int VENDOR_LOGO_SKIP									= 0; //飛ばさない
		
		// 常駐テスト時にセーブデータを削除するか否か
		public const bool DELETE_SAVEFILE									= false;

		// 開発中はtrueにしておく(ギャラリー等のUI関連が解除されます。)
		public const int DEFAULT_FLAG_UNLOCK								= 0;		// 普通にしておいてください

		// ドキュメント上で指定しているリセットを有効化。(ドキュメント上での条件が達成されないと遷移しない)
		public const bool ENABLE_SOFT_RESET									= false;	// 普通にしておいてください


		// ホームメニュー起動不可にします。
		public const bool DISABLE_HOMEMENU									= false;
		#endregion

	}
}
