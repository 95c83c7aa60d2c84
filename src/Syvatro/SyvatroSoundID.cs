/*
 * Sound identifiers, each packing a category into the top byte with a shift of 24 and a sequence
 * number into the low bits. The category is 1 for the STRM_ and WSD_ entries, 2 for the WSDSET_
 * entries and 4 for the player entries. Within each category the low part counts up from 0 in
 * declaration order. The category can be read back with id >> 24 and the index with id & 0xFFFFFF.
 */
namespace Syvatro
{
	public static class SyvatroSoundID
	{
		/// <summary>
		/// 0x01 &lt;&lt; 24 is 16777216, so category 1 covers 16777216 up to 16777275 for these
		/// sixty entries, with streamed and WSD names sharing one sequence.
		/// </summary>
		public const int	STRM_SOUNDBGM002	= (0x01 << 24) + 0;
		public const int	STRM_SOUNDBGM101	= (0x01 << 24) + 1;
		public const int	STRM_SOUNDBGM102	= (0x01 << 24) + 2;
		public const int	STRM_SOUNDBGM103	= (0x01 << 24) + 3;
		public const int	STRM_SOUNDBGM104	= (0x01 << 24) + 4;
		public const int	STRM_SOUNDBGM105	= (0x01 << 24) + 5;
		/// <summary>
		/// The index is the position in the list, not the number in the name: BGM107 gets index 6,
		/// because no BGM106 entry exists.
		/// </summary>
		public const int	STRM_SOUNDBGM107	= (0x01 << 24) + 6;
		public const int	STRM_SOUNDBGM108	= (0x01 << 24) + 7;
		public const int	STRM_SOUNDBGM201	= (0x01 << 24) + 8;
		public const int	STRM_SOUNDBGM202	= (0x01 << 24) + 9;
		public const int	STRM_SOUNDBGM203	= (0x01 << 24) + 10;
		/// <summary>
		/// The sound-effect indices follow on from the stream entries: SE101 = 16777216 + 11 =
		/// 16777227.
		/// </summary>
		public const int	WSD_SOUNDSE101		= (0x01 << 24) + 11;
		public const int	WSD_SOUNDSE102		= (0x01 << 24) + 12;
		public const int	WSD_SOUNDSE103		= (0x01 << 24) + 13;
		public const int	WSD_SOUNDSE104		= (0x01 << 24) + 14;
		public const int	WSD_SOUNDSE105		= (0x01 << 24) + 15;
		public const int	WSD_SOUNDSE106		= (0x01 << 24) + 16;
		public const int	WSD_SOUNDSE107		= (0x01 << 24) + 17;
		public const int	WSD_SOUNDSE108		= (0x01 << 24) + 18;
		/// <summary>
		/// The 6xx entries sit between the 1xx and 2xx entries, so the indices do not follow the
		/// numbers in the names.
		/// </summary>
		public const int	WSD_SOUNDSE601		= (0x01 << 24) + 19;
		public const int	WSD_SOUNDSE602		= (0x01 << 24) + 20;
		public const int	WSD_SOUNDSE603		= (0x01 << 24) + 21;
		public const int	WSD_SOUNDSE201		= (0x01 << 24) + 22;
		public const int	WSD_SOUNDSE202		= (0x01 << 24) + 23;
		public const int	WSD_SOUNDSE203		= (0x01 << 24) + 24;
		public const int	WSD_SOUNDSE204		= (0x01 << 24) + 25;
		public const int	WSD_SOUNDSE205		= (0x01 << 24) + 26;
		public const int	WSD_SOUNDSE301		= (0x01 << 24) + 27;
		public const int	WSD_SOUNDSE302		= (0x01 << 24) + 28;
		public const int	WSD_SOUNDSE303		= (0x01 << 24) + 29;
		public const int	WSD_SOUNDSE304		= (0x01 << 24) + 30;
		public const int	WSD_SOUNDSE305		= (0x01 << 24) + 31;
		public const int	WSD_SOUNDSE306		= (0x01 << 24) + 32;
		public const int	WSD_SOUNDSE307		= (0x01 << 24) + 33;
		public const int	WSD_SOUNDSE308		= (0x01 << 24) + 34;
		public const int	WSD_SOUNDSE309		= (0x01 << 24) + 35;
		public const int	WSD_SOUNDSE310		= (0x01 << 24) + 36;
		public const int	WSD_SOUNDSE311		= (0x01 << 24) + 37;
		public const int	WSD_SOUNDSE312		= (0x01 << 24) + 38;
		public const int	WSD_SOUNDSE313		= (0x01 << 24) + 39;
		public const int	WSD_SOUNDSE314		= (0x01 << 24) + 40;
		public const int	WSD_SOUNDSE315		= (0x01 << 24) + 41;
		public const int	WSD_SOUNDSE316		= (0x01 << 24) + 42;
		public const int	WSD_SOUNDSE317		= (0x01 << 24) + 43;
		public const int	WSD_SOUNDSE318		= (0x01 << 24) + 44;
		public const int	WSD_SOUNDSE319		= (0x01 << 24) + 45;
		public const int	WSD_SOUNDSE501		= (0x01 << 24) + 46;
		public const int	WSD_SOUNDSE502		= (0x01 << 24) + 47;
		public const int	WSD_SOUNDSE604		= (0x01 << 24) + 48;
		public const int	WSD_SOUNDSE402		= (0x01 << 24) + 49;
		public const int	WSD_SOUNDSE001		= (0x01 << 24) + 50;
		public const int	WSD_SOUNDSE002		= (0x01 << 24) + 51;
		public const int	WSD_SOUNDSE003		= (0x01 << 24) + 52;
		public const int	WSD_SOUNDSE004		= (0x01 << 24) + 53;
		public const int	WSD_SOUNDSE005		= (0x01 << 24) + 54;
		/// <summary>
		/// These WSD_ BGM entries are separate from the STRM_ entries of the same number;
		/// STRM_SOUNDBGM201 has index 8, while this one has index 55.
		/// </summary>
		public const int	WSD_SOUNDBGM201		= (0x01 << 24) + 55;
		public const int	WSD_SOUNDBGM202		= (0x01 << 24) + 56;
		public const int	WSD_SOUNDBGM203		= (0x01 << 24) + 57;
		public const int	WSD_SOUNDSE006		= (0x01 << 24) + 58;
		public const int	WSD_SOUNDSE007		= (0x01 << 24) + 59;
		/// <summary>
		/// Category 2 starts again at index 0: 0x02 &lt;&lt; 24 = 33554432, so WSDSET_MENU =
		/// 33554432 + 3 = 33554435.
		/// </summary>
		public const int	WSDSET_PLAYER		= (0x02 << 24) + 0;
		public const int	WSDSET_GIMMICK_VEHICLE = (0x02 << 24) + 1;
		public const int	WSDSET_GIMMICK		= (0x02 << 24) + 2;
		public const int	WSDSET_MENU			= (0x02 << 24) + 3;
		public const int	WSDSET_GAMEUI		= (0x02 << 24) + 4;
		/// <summary>
		/// Category 4: 0x04 &lt;&lt; 24 = 67108864, and DEFAULT_PLAYER is one more, 67108865.
		/// </summary>
		public const int	PLAYER_BGM			= (0x04 << 24) + 0;
		public const int	DEFAULT_PLAYER		= (0x04 << 24) + 1;
	}
}
