/*
 * Builds the menu scene a slice at a time: each call of InitialEnd runs the block for the current
 * initStep and then advances it, so the caller polls it until it returns true. Steps 0 through 6
 * only append image sprites to mspList in a fixed order. Step 7 lays out every sprite from a flat
 * table of per-sprite records, where record i places sprite i, adds the sprites as children,
 * builds a dim overlay and a credit node, and reads saved classic totals. Step 8 runs the
 * remaining loaders and picks the starting mode. Because of this index pairing, the order of loads
 * across all steps must match the order of the table.
 */
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.Core;
using Sample;

namespace Syvatro
{
	public partial class MenuScene : Node
	{
		/// <summary>
		/// Returns whether initialization has finished. Each call does at most one initStep's work,
		/// which keeps any single call short. Nine calls (initStep 0 to 8) complete the scene, and
		/// the ninth is the first to return true. Until step 7 has run, the list is still growing
		/// and no sprite has a position, so nothing should index mspList before then.
		/// </summary>
		public bool InitialEnd()
		{
			// initFlag is the only gate. Once step 8 clears it, this whole block is skipped and
			// initStep stays where it is. If initStep were ever above 8 while initFlag is still
			// true, no branch would match, initStep would keep counting up and the method would
			// keep returning false.
			if (initFlag)
			{//??初期化がまだ終わってないとき
				//??初期化が終わってないときにやる処理↓
				if (initStep == 0)
				{
					// Step 0 appends indices 0 through 20. Step 7 binds sprite i to record i of
					// its table, so these sprites take, in this order, the two 900x448 records,
					// the three 420x448 records, the two title records and so on. Inserting or
					// removing a load anywhere in any step shifts every later sprite onto a
					// different record.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/05c.png"));	//0
					// Loading the same image a second time gives it its own list slot, and with it
					// record 1. That record places it at x 1017, beside index 0 at x 0, both at y
					// 30 and scaled 1.13 by 1.07.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/05c.png"));	//1
					// Indices 2 to 4 repeat one background image on the 420x448 records at x 0,
					// 504 and 1008, each scaled 1.2 by 1.07. Step 7 inserts the credit node among
					// the children right after index 2.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/classic_menu_BG.png"));	//2	強引でごめんなさい
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/classic_menu_BG.png"));	//3	強引でごめんなさい
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/classic_menu_BG.png"));	//4	強引でごめんなさい
					// Index 5 takes the 400x48 record at (0, 436), and index 6 takes the same size
					// at the origin.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/05a.png"));	//5
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/05d.png"));	//6
					// Index 7 uses the 200x32 record at (273, 493), and index 8 uses the 72x36
					// record at (134, 125).
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08a.png"));	//7
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08_new.png"));	//8
					// Indices 9 to 12 are four copies of one image on the 280x40 records at x 165.
					// They stack at y 367, 297, 227 and 87: 70 apart for the first three, then a
					// 140 gap before the fourth. Step 7 reads index 11 back as the anchor for the
					// classic command base.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08b.png"));	//9
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08b.png"));		//10
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08b.png"));	//11
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08b.png"));	//12
					// Indices 13 to 16 are the 184x40 records at x 273 (y 386, 316, 246, 106), one
					// per command row above. Index 15 anchors the classic logo in step 7.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08d01.png"));	//13
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08d02.png"));	//14
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08d03.png"));	//15
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08d04.png"));	//16
					// Indices 17 to 20 are the 33x33 records at x 194 (y 376, 306, 236, 96). Index
					// 19 anchors the classic icon in step 7.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08c01.png"));	//17
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08c02.png"));	//18
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08c03.png"));	//19
					// Index 20 is the last load of step 0, so the next call starts step 1 at index
					// 21.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08c04.png"));	//20
				}
				//??初期化が終わってないときにやる処理↑
				else if (initStep == 1)
				{
					// Step 1 starts at index 21, the 522x90 record at the origin scaled 1.05. It
					// is the highest index that step 7 leaves visible, so every sprite loaded
					// after it starts hidden.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08e.png"));	//21
					// Indices 22 to 27 use 144x80 records whose X values step 7 overwrites to 410
					// minus 350 times six down to one. That runs from -1690 up to 60, so these
					// sprites line up to the left of index 28.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09c15.png"));	//22
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09c15.png"));	//23
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09c16.png"));	//24	
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09c15.png"));	//25
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09c15.png"));	//26	
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09c15.png"));	//27
					// Indices 28 to 37 are ten separate images on 144x80 records. Index 28 keeps
					// the table's x 410, and step 7 moves 29 to 37 to 760, 1110 and so on up to
					// 3560, one 350 step each.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09c01.png"));	//28
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09c02.png"));	//29
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09c03.png"));	//30
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09c04.png"));	//31
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09c05.png"));	//32
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09c06.png"));	//33	
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09c07.png"));	//34
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09c08.png"));	//35
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09c09.png"));	//36
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09c10.png"));	//37
					// Indices 38 to 40 take 144x160 records at (410, 185). The order of the calls,
					// not the file names, decides which record each image gets: 38, 39 and 40 in
					// turn.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09d02.png"));	//38
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09d03.png"));	//39
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09d01.png"));	//40
				}
				else if (initStep == 2)
				{
					// Step 2 begins at index 41. Indices 41 to 43 stay at the table's (410, 185),
					// with no offset applied later.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09d04.png"));	//41
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09d03.png"));	//42	
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09d02.png"));	//43	
					// This loop is the first load whose count is StageViews, so every index from
					// here on moves with that value. The table gives these sprites records 44 to
					// 53: 44 at 410, and 45 to 53 shifted by 350 each in step 7. The fixed indices
					// used later (152 for the overlay, 437 for the layout loop bound, 438 to 440
					// for the classic command) assume the count the table was written for.
					// Changing StageViews therefore means rewriting the table and those indices
					// together.
					for (int i = 0; i < StageViews; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09d01.png"));
					}
					// The sixteen loads here take the 120x24 records starting right after the
					// StageViews run, at 54. The first six all sit at (425, 360).
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09b19_us.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09b18_us.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09b20_us.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09b17_us.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09b16_us.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09b11_us.png"));
					// From this image the next ten take records 60 to 69. Record 60 stays at 425,
					// and step 7 moves 61 to 69 to 775 through 3575 in 350 steps.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09b01.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09b02.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09b03.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09b04.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09b05.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09b06.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09b07.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09b08.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09b09_us.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09b10.png"));
				}
				else if (initStep == 3)
				{
					// Step 3 repeats a six-then-StageViews pattern for several images. These six
					// copies take the 17x15 records 70 to 75 at (360, 130).
					for (int i = 0; i < 6; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09u.png"));
					}
					// These fill records 76 to 85. Record 76 keeps x 360, and step 7 moves 77 to
					// 85 to 710 through 3510.
					for (int i = 0; i < StageViews; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09u.png"));
					}
					// Six more copies go on the 24x24 records 86 to 91 at (470, 126).
					for (int i = 0; i < 6; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09t.png"));
					}
					// These fill records 92 to 101. Record 92 keeps 470, and step 7 moves 93 to
					// 101 to 820 through 3620.
					for (int i = 0; i < StageViews; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09t.png"));
					}
					// These six window images take the 324x360 records 102 to 107, all at y 85.
					// All sit at x 334 except 104, which sits at x 320.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/9e_window_ex.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/9e_window_ex2.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/9e_window.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/9e_window_ex3.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/9e_window_ex2.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/9e_window_ex.png"));
					// The StageViews window copies take records 108 to 117, all at (320, 85). No X
					// adjustment in step 7 touches them, so they stack on one spot.
					for (int i = 0; i < StageViews; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/9e_window.png"));
					}
					// Six copies go on the 294x238 records 118 to 123 at (334, 135).
					for (int i = 0; i < 6; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09e.png"));
					}
					// These fill records 124 to 133 at the same (334, 135), again with no later X
					// adjustment.
					for (int i = 0; i < StageViews; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09e.png"));
					}
					// Six copies go on the 40x16 records 134 to 139 at (460, 400).
					for (int i = 0; i < 6; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09_star.png"));
					}
					// These fill records 140 to 149. Record 140 keeps 460, and step 7 moves 141 to
					// 149 to 810 through 3610.
					for (int i = 0; i < StageViews; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09f.png"));
					}
					// The single loads that close step 3 are indices 150 to 156. First come two
					// 24x24 records at (260, 243) and (634, 243).
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09p01.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09p02.png"));
					// Index 152 is a 324x360 record at (312, 85) scaled 1.1. It is the sprite that
					// the dim overlay is inserted after in step 7, so it is the last one beneath
					// that overlay.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09k01.png"));
					// Index 153 is a 96x32 record at (761, -6), and 154 is a 24x24 record at (787,
					// 2).
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09m.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09t.png"));
					// Index 155 is 208x32 at (273, 493), and 156 is 396x198 at (282, 200). Index
					// 156 is the last sprite of step 3.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09a.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09r.png"));
				}
				else if (initStep == 4)
				{
					// Step 4 starts at index 157. The sixteen loads here all share the 200x24
					// record at (255, 490), and step 7 does not spread them out, so they overlap
					// on one spot.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/12d15_us.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/12d16_us.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/12d17_us.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/12d20_us.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/12d18_us.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/12d19_us.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/12d01.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/12d02.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/12d03.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/12d04.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/12d05.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/12d06.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/12d07.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/12d08.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/12d09_us.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/12d10.png"));
					// These are four groups of five on the 112x112 records 173 to 192. In each
					// group the first record (173, 178, 183, 188) keeps the table's x 424. Step 7
					// moves the next four by GOALWINDOWSIZEY, 280 each, to 704, 984, 1264 and
					// 1544.
					for (int i = 0; i < 5; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/b09k01.png"));
					}
					for (int i = 0; i < 5; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/b09k02.png"));
					}
					for (int i = 0; i < 5; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/b09k03.png"));
					}
					for (int i = 0; i < 5; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/b09k04.png"));
					}
					// Indices 193 to 197 go on 16x16 records at y 320. Index 193 sits at x 472,
					// and step 7 moves 194 to 197 to 752 through 1592.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/b09a01.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/b09a02.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/b09a03.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/b09a04.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/b09a05.png"));
				}
				else if (initStep == 5)
				{
					// Step 5 starts at 198 with five 32x32 records at y 324. Index 198 sits at x
					// 532, and step 7 moves 199 to 202 to 812 through 1652.
					for (int i = 0; i < 5; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/b09b.png"));
					}
					// Fifteen copies go on the 32x32 records 203 to 217, laid out as five triples.
					// Records 203 to 205 sit at x 390, 460 and 530, and each later triple is
					// shifted by another 280, ending at 1510, 1580 and 1650.
					for (int i = 0; i < 15; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/b09c.png"));
					}
					// Four groups of five, one group per image, take the 252x252 records 218 to
					// 237. All sit at (424, 216) with no later adjustment.
					for (int i = 0; i < 5; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/b09g01.png"));
					}
					for (int i = 0; i < 5; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/b09g02.png"));
					}
					for (int i = 0; i < 5; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/b09g03.png"));
					}
					for (int i = 0; i < 5; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/b09g04.png"));
					}
					// Five more copies of this image take records 238 to 242. These reuse the
					// 294x238 size at (334, 135) but are scaled 0.73 by 0.74 instead of 1.
					for (int i = 0; i < 5; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09e.png"));
					}
					// The single loads start at 243: 24x24 at (306, 252), then 244 at (588, 252),
					// then 245 at 270x270 scaled 1.1 at (342, 135). Index 246 is 208x32 at (273,
					// 495).
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/b09n01.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/b09n02.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/b09m.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08d02.png"));
					// The three copies at 247 to 249 take 280x40 records at x 165 and y 325, 255
					// and 185. They are spaced 70 apart like the first menu's rows, just shifted.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08b.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08b.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08b.png"));
					// Indices 250 and 251 are 184x40 at (273, 344) and (273, 274), and 252 is
					// 120x24 at (273, 204). Index 253 reuses the 522x90 size scaled 1.05 at the
					// origin. Indices 254 to 256 are 33x33 at x 194 and y 335, 265 and 195.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/18a01.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/18a02.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/18a03.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08e.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08c02.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08c02.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08c02.png"));
				}
				else if (initStep == 6)
				{
					// Step 6 starts at 257, a 120x24 record at (273, 495). Index 258 takes the
					// 720x432 record at (175, 62).
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/18a03.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/17b.png"));
					// Nine copies go on 288x8 records 259 to 267, scaled 2, at x 346. Their y runs
					// from 116 up to 396 in steps of 35.
					for (int i = 0; i < 9; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img/17c.png"));
					}
					// Indices 268 and 269 share the 148x24 record at (406, 455). Indices 270 and
					// 271 are 44x54 at x 860 and 66, both at y 243. Index 272 is 257x48 at (280,
					// 495).
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/17d.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/17e.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/17f02.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/17f01.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08d05.png"));
					// Indices 273 to 276 are 289x160 records. Index 273 sits at x 335, and step 7
					// moves 274 to 276 by GOALWINDOWSIZEX to 685, 1035 and 1385.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09x01.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09x02.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09x03.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09x04.png"));
					// Indices 277 to 280 are 144x160 records. Index 277 sits at 410, and the
					// others go to 760, 1110 and 1460.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/10c02.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/10c02.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/10c02.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/10c02.png"));
					// Indices 281 to 284 and 285 to 288 form two rows of 240x48 records at y 360.
					// Each row has its first record at 380 and the other three at 730, 1080 and
					// 1430.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09v_01.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09v_01.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09v_01.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09v_01.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09v_02.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09v_03.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09v_04.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09v_05.png"));
					// Indices 289 to 292 are 118x14 records, all at (380, 360) with no later
					// adjustment.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09w_13.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09w_13.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09w_13.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09w_13.png"));
					// Indices 293 to 296 take 324x360 records, all at (320, 85).
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/9e_window.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/9e_window.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/9e_window.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/9e_window.png"));
					// Indices 297 to 300 take 40x16 records at y 400. Index 297 sits at 460, and
					// 298 to 300 go to 810, 1160 and 1510.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09e.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09e.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09e.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09e.png"));
					// Indices 301 to 303 mirror 150 to 152: 24x24 at (260, 243) and (638, 243),
					// then 324x360 at (316, 85) scaled 1.1. Indices 304 and 305 follow at (282,
					// 200) and (434, 269).
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09p01.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09p02.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09k01.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09r.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/09r2.png"));
					// Index 306 is 184x40 at (280, 495). Index 307 is 312x192 at (136, 67), and
					// 308 and 309 are two 18-wide records at (786, 111), 360 and 72 tall.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08d03.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/07b_us.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/07c.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/07d.png"));
					// The two 62-long loops fill 310 to 371 (33x33, all at (210, 257)) and 372 to
					// 433 (36x18, all at the origin). Their counts must match those record runs
					// exactly, because the table has no spare records between them.
					for (int i = 0; i < 62; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08c03.png"));
					}
					for (int i = 0; i < 62; i++)
					{
						mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/07_new.png"));
					}
					// Index 434 is 184x40 at (280, 495). Indices 435 and 436 are 18x28 at (260,
					// 10) and (682, 10). Index 436 is the last sprite the table lays out.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08d04.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/05e.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/05f.png"));
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/07e_us.png"));
					// Indices 438 to 440 sit past the table's last record. Step 7 places them from
					// anchor sprites instead, which requires the list to hold at least 441 sprites
					// by then.
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08b.png"));	//438	クラシック
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08d05.png"));	//439
					mspList.Add(Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/08c05.png"));	//440
				}
				else if (initStep == 7)
				{
					//SpriteUVFromFileメソッドで作った場合 正方形で扱ったほうがいろいろといいらしいので
					//SpriteUVFromFileメソッドで実装してpivot変更する感じに

					float GOALWINDOWSIZEX = 350.0f;
					// GOALWINDOWSIZEX (350) and GOALWINDOWSIZEY (280) are the pitches that the
					// adjustments below add to a base X. Both are applied only to X entries: 350
					// for the wide strips and 280 for the grids of small icons.
					float GOALWINDOWSIZEY = 280.0f;
					// Each record in this literal is eight floats. The layout loop reads record i
					// at i * paramMax plus an offset constant per field, so paramMax must equal
					// that eight-float stride. The table must also hold at least 437 records,
					// because the loop's last index is 436.
					float[] mVList = new float[]{
							900.0f,448.0f,		//横縦サイズ		
							0.0f,30.0f,			//画像中心座標	//背景
							0.0f,0.0f,
							1.13f,1.07f,

							900.0f,448.0f,		//横縦サイズ		
							1017.0f,30.0f,		//画像中心座標	//背景
							0.0f,0.0f,
							1.13f,1.07f,

							420.0f,448.0f,		//横縦サイズ		
							0.0f,30.0f,			//画像中心座標	//背景
							0.0f,0.0f,
							1.2f,1.07f,

							420.0f,448.0f,		//横縦サイズ		
							504.0f,30.0f,		//画像中心座標	//背景
							0.0f,0.0f,
							1.2f,1.07f,

							420.0f,448.0f,		//横縦サイズ		
							1008.0f,30.0f,		//画像中心座標	//背景
							0.0f,0.0f,
							1.2f,1.07f,

							//5
							400f,48.0f,			//横縦サイズ	//TITLE
							0.0f,436f,			//画像中心座標
							0.0f,0.0f,
							1.0f,1.0f,			//scalex,scaley

							400f,48.0f,			//横縦サイズ	//TITLE
							0.0f,0.0f,			//画像中心座標
							0.0f,0.0f,
							1.0f,1.0f,			//scalex,scaley

							200f,32.0f,			//横縦サイズ	//menu striker
							273f, 493f,
							0.0f,0.0f,
							1.0f,1.0f,

							72.0f, 36.0f,			//横縦サイズ	//戻るボタン
							134f, 125f,
							0.0f,0.0f,
							1.0f,1.0f,

							//10
							280.0f, 40.0f,		//横縦サイズ	//モード選択ボタン
							165f, 367,
							0.0f,0.0f,
							1.0f,1.0f,

							280.0f, 40.0f,		//横縦サイズ	//ステージ選択ボタン
							165f, 297,
							0.0f,0.0f,
							1.0f,1.0f,

							280.0f, 40.0f,		//横縦サイズ	//network
							165f, 227,
							0.0f,0.0f,
							1.0f,1.0f,

							280.0f, 40.0f,		//横縦サイズ	//オプション選択ボタン
							165f, 87,
							0.0f,0.0f,
							1.0f,1.0f,

							184.0f, 40.0f,		//横縦サイズ	//モードセレクト画面の選択ボタン1
							273f, 386,			//画像中心座標
							0.0f,0.0f,
							1.0f,1.0f,

							//15
							184.0f, 40.0f,		//横縦サイズ	//ステージセレクト画面の選択ボタン2
							273f, 316,			//画像中心座標
							0.0f,0.0f,
							1.0f,1.0f,

							184.0f, 40.0f,		//横縦サイズ	//3
							273f, 246,			//画像中心座標
							0.0f,0.0f,
							1.0f,1.0f,

							184.0f, 40.0f,		//横縦サイズ	//4
							273f, 106,			//画像中心座標
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,		//横縦サイズ	//矢印　ＬＥＦＴ
							194.0f, 376,		//画像中心座標
							0.0f,0.0f,
							1.0f,1.0f,

							//20
							33.0f, 33.0f,		//横縦サイズ	//矢印　ＬＥＦＴ
							194.0f, 306,		//画像中心座標
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,		//横縦サイズ	//矢印　ＬＥＦＴ
							194.0f, 236,		//画像中心座標
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,		//横縦サイズ	//矢印　ＬＥＦＴ
							194.0f, 96,			//画像中心座標
							0.0f,0.0f,
							1.0f,1.0f,

							//scale調整済み522,90
							522.0f, 90.0f,		//横縦サイズ	//flash画面
							0.0f, 0.0f,			//画像中心座標
							0.0f,0.0f,
							1.05f,1.05f,		//scalex,scaley

							144.0f, 80.0f,
							0.0f, 220f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 80.0f,
							0.0f, 220f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 80.0f,
							0.0f, 220f,
							0.0f,0.0f,
							1.0f,1.0f,

							//25
							144.0f, 80.0f,
							0.0f, 220f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 80.0f,
							0.0f, 220f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 80.0f,
							0.0f, 220f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 80.0f,
							410f, 220f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 80.0f,
							0.0f, 220f,
							0.0f,0.0f,
							1.0f,1.0f,

							//30
							144.0f, 80.0f,
							0.0f, 220f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 80.0f,
							0.0f, 220f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 80.0f,
							0.0f, 220f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 80.0f,
							0.0f, 220f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 80.0f,
							0.0f, 220f,
							0.0f,0.0f,
							1.0f,1.0f,

							//35
							144.0f, 80.0f,
							0.0f, 220f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 80.0f,
							0.0f, 220f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 80.0f,
							0.0f, 220f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 160.0f,
							410f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 160.0f,
							410f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							//40
							144.0f, 160.0f,
							410f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 160.0f,
							410f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 160.0f,
							410f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 160.0f,
							410f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 160.0f,
							410f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							//45
							144.0f, 160.0f,
							0f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 160.0f,
							0f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 160.0f,
							0f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 160.0f,
							0f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 160.0f,
							0f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							//50
							144.0f, 160.0f,
							0f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 160.0f,
							0f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 160.0f,
							0f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 160.0f,
							0f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							120.0f, 24.0f,
							425f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							//55
							120.0f, 24.0f,
							425f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							120.0f, 24.0f,
							425f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							120.0f, 24.0f,
							425f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							120.0f, 24.0f,
							425f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							120.0f, 24.0f,
							425f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							//60
							120.0f, 24.0f,
							425f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							120.0f, 24.0f,
							0f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							120.0f, 24.0f,
							0f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							120.0f, 24.0f,
							0f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							120.0f, 24.0f,
							0f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							//65
							120.0f, 24.0f,
							0f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							120.0f, 24.0f,
							0f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							120.0f, 24.0f,
							0f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							120.0f, 24.0f,
							0f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							120.0f, 24.0f,
							0f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							//70
							17.0f, 15.0f,
							360f, 130f,
							0.0f,0.0f,
							1.0f,1.0f,

							17.0f, 15.0f,
							360f, 130f,
							0.0f,0.0f,
							1.0f,1.0f,

							17.0f, 15.0f,
							360f, 130f,
							0.0f,0.0f,
							1.0f,1.0f,

							17.0f, 15.0f,
							360f, 130f,
							0.0f,0.0f,
							1.0f,1.0f,

							17.0f, 15.0f,
							360f, 130f,
							0.0f,0.0f,
							1.0f,1.0f,

							//75
							17.0f, 15.0f,
							360f, 130f,
							0.0f,0.0f,
							1.0f,1.0f,

							17.0f, 15.0f,
							360f, 130f,
							0.0f,0.0f,
							1.0f,1.0f,

							17.0f, 15.0f,
							0f, 130f,
							0.0f,0.0f,
							1.0f,1.0f,

							17.0f, 15.0f,
							0f, 130f,
							0.0f,0.0f,
							1.0f,1.0f,

							17.0f, 15.0f,
							0f, 130f,
							0.0f,0.0f,
							1.0f,1.0f,

							//80
							17.0f, 15.0f,
							0f, 130f,
							0.0f,0.0f,
							1.0f,1.0f,

							17.0f, 15.0f,
							0f, 130f,
							0.0f,0.0f,
							1.0f,1.0f,

							17.0f, 15.0f,
							0f, 130f,
							0.0f,0.0f,
							1.0f,1.0f,

							17.0f, 15.0f,
							0f, 130f,
							0.0f,0.0f,
							1.0f,1.0f,

							17.0f, 15.0f,
							0f, 130f,
							0.0f,0.0f,
							1.0f,1.0f,

							//85
							17.0f, 15.0f,
							0f, 130f,
							0.0f,0.0f,
							1.0f,1.0f,

							24.0f, 24.0f,
							470f, 126f,
							0.0f,0.0f,
							1.0f,1.0f,

							24.0f, 24.0f,
							470f, 126f,
							0.0f,0.0f,
							1.0f,1.0f,

							24.0f, 24.0f,
							470f, 126f,
							0.0f,0.0f,
							1.0f,1.0f,

							24.0f, 24.0f,
							470f, 126f,
							0.0f,0.0f,
							1.0f,1.0f,

							//90
							24.0f, 24.0f,
							470f, 126f,
							0.0f,0.0f,
							1.0f,1.0f,

							24.0f, 24.0f,
							470f, 126f,
							0.0f,0.0f,
							1.0f,1.0f,

							24.0f, 24.0f,
							470f, 126f,
							0.0f,0.0f,
							1.0f,1.0f,

							24.0f, 24.0f,
							0f, 126f,
							0.0f,0.0f,
							1.0f,1.0f,

							24.0f, 24.0f,
							0f, 126f,
							0.0f,0.0f,
							1.0f,1.0f,

							//95
							24.0f, 24.0f,
							0f, 126f,
							0.0f,0.0f,
							1.0f,1.0f,

							24.0f, 24.0f,
							0f, 126f,
							0.0f,0.0f,
							1.0f,1.0f,

							24.0f, 24.0f,
							0f, 126f,
							0.0f,0.0f,
							1.0f,1.0f,

							24.0f, 24.0f,
							0f, 126f,
							0.0f,0.0f,
							1.0f,1.0f,

							24.0f, 24.0f,
							0f, 126f,
							0.0f,0.0f,
							1.0f,1.0f,

							//100
							24.0f, 24.0f,
							0f, 126f,
							0.0f,0.0f,
							1.0f,1.0f,

							24.0f, 24.0f,
							0f, 126f,
							0.0f,0.0f,
							1.0f,1.0f,

							324.0f, 360.0f,
							334f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							324.0f, 360.0f,
							334f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							324.0f, 360.0f,
							320f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							//105
							324.0f, 360.0f,
							334f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							324.0f, 360.0f,
							334f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							324.0f, 360.0f,
							334f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							324.0f, 360.0f,
							320f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							324.0f, 360.0f,
							320f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							//110
							324.0f, 360.0f,
							320f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							324.0f, 360.0f,
							320f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							324.0f, 360.0f,
							320f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							324.0f, 360.0f,
							320f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							324.0f, 360.0f,
							320f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							//115
							324.0f, 360.0f,
							320f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							324.0f, 360.0f,
							320f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							324.0f, 360.0f,
							320f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							1.0f,1.0f,

							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							1.0f,1.0f,

							//120
							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							1.0f,1.0f,

							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							1.0f,1.0f,

							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							1.0f,1.0f,

							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							1.0f,1.0f,

							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							1.0f,1.0f,

							//125
							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							1.0f,1.0f,

							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							1.0f,1.0f,

							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							1.0f,1.0f,

							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							1.0f,1.0f,

							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							1.0f,1.0f,

							//130
							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							1.0f,1.0f,

							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							1.0f,1.0f,

							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							1.0f,1.0f,

							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							1.0f,1.0f,

							40.0f, 16.0f,
							460f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							//135
							40.0f, 16.0f,
							460f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							40.0f, 16.0f,
							460f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							40.0f, 16.0f,
							460f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							40.0f, 16.0f,
							460f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							40.0f, 16.0f,
							460f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							//140
							40.0f, 16.0f,
							460f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							40.0f, 16.0f,
							0f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							40.0f, 16.0f,
							0f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							40.0f, 16.0f,
							0f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							40.0f, 16.0f,
							0f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							//145
							40.0f, 16.0f,
							0f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							40.0f, 16.0f,
							0f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							40.0f, 16.0f,
							0f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							40.0f, 16.0f,
							0f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							40.0f, 16.0f,
							0f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							//150
							24.0f, 24.0f,
							260f, 243f,
							0.0f,0.0f,
							1.0f,1.0f,

							24.0f, 24.0f,
							634f, 243f,
							0.0f,0.0f,
							1.0f,1.0f,

							324.0f, 360.0f,
							312f, 85f,
							0.0f,0.0f,
							1.1f,1.1f,

							96.0f, 32.0f,
							761f, -6f,
							0.0f,0.0f,
							1.0f,1.0f,

							24.0f, 24.0f,
							787f, 2f,
							0.0f,0.0f,
							1.0f,1.0f,

							//155
							208.0f, 32.0f,
							273f, 493f,
							0.0f,0.0f,
							1.0f,1.0f,

							396.0f, 198.0f,
							282f, 200f,
							0.0f,0.0f,
							1.0f,1.0f,

							200.0f, 24.0f,
							255f, 490f,
							0.0f,0.0f,
							1.0f,1.0f,

							200.0f, 24.0f,
							255f, 490f,
							0.0f,0.0f,
							1.0f,1.0f,

							200.0f, 24.0f,
							255f, 490f,
							0.0f,0.0f,
							1.0f,1.0f,

							//160
							200.0f, 24.0f,
							255f, 490f,
							0.0f,0.0f,
							1.0f,1.0f,

							200.0f, 24.0f,
							255f, 490f,
							0.0f,0.0f,
							1.0f,1.0f,

							200.0f, 24.0f,
							255f, 490f,
							0.0f,0.0f,
							1.0f,1.0f,

							200.0f, 24.0f,
							255f, 490f,
							0.0f,0.0f,
							1.0f,1.0f,

							200.0f, 24.0f,
							255f, 490f,
							0.0f,0.0f,
							1.0f,1.0f,

							//165
							200.0f, 24.0f,
							255f, 490f,
							0.0f,0.0f,
							1.0f,1.0f,

							200.0f, 24.0f,
							255f, 490f,
							0.0f,0.0f,
							1.0f,1.0f,

							200.0f, 24.0f,
							255f, 490f,
							0.0f,0.0f,
							1.0f,1.0f,

							200.0f, 24.0f,
							255f, 490f,
							0.0f,0.0f,
							1.0f,1.0f,

							200.0f, 24.0f,
							255f, 490f,
							0.0f,0.0f,
							1.0f,1.0f,

							//170
							200.0f, 24.0f,
							255f, 490f,
							0.0f,0.0f,
							1.0f,1.0f,

							200.0f, 24.0f,
							255f, 490f,
							0.0f,0.0f,
							1.0f,1.0f,

							200.0f, 24.0f,
							255f, 490f,
							0.0f,0.0f,
							1.0f,1.0f,

							112.0f, 112.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							112.0f, 112.0f,
							0f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							//175
							112.0f, 112.0f,
							0f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							112.0f, 112.0f,
							0f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							112.0f, 112.0f,
							0f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							112.0f, 112.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							112.0f, 112.0f,
							0f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							//180
							112.0f, 112.0f,
							0f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							112.0f, 112.0f,
							0f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							112.0f, 112.0f,
							0f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							112.0f, 112.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							112.0f, 112.0f,
							0f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							//185
							112.0f, 112.0f,
							0f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							112.0f, 112.0f,
							0f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							112.0f, 112.0f,
							0f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							112.0f, 112.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							112.0f, 112.0f,
							0f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							//190
							112.0f, 112.0f,
							0f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							112.0f, 112.0f,
							0f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							112.0f, 112.0f,
							0f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							16.0f, 16.0f,
							472f, 320f,
							0.0f,0.0f,
							1.0f,1.0f,

							16.0f, 16.0f,
							0f, 320f,
							0.0f,0.0f,
							1.0f,1.0f,

							//195
							16.0f, 16.0f,
							0f, 320f,
							0.0f,0.0f,
							1.0f,1.0f,

							16.0f, 16.0f,
							0f, 320f,
							0.0f,0.0f,
							1.0f,1.0f,

							16.0f, 16.0f,
							0f, 320f,
							0.0f,0.0f,
							1.0f,1.0f,

							32.0f, 32.0f,
							532f, 324f,
							0.0f,0.0f,
							1.0f,1.0f,

							32.0f, 32.0f,
							0f, 324f,
							0.0f,0.0f,
							1.0f,1.0f,

							//200
							32.0f, 32.0f,
							0f, 324f,
							0.0f,0.0f,
							1.0f,1.0f,

							32.0f, 32.0f,
							0f, 324f,
							0.0f,0.0f,
							1.0f,1.0f,

							32.0f, 32.0f,
							0f, 324f,
							0.0f,0.0f,
							1.0f,1.0f,

							32.0f, 32.0f,
							390f, 224f,
							0.0f,0.0f,
							1.0f,1.0f,

							32.0f, 32.0f,
							460f, 224f,
							0.0f,0.0f,
							1.0f,1.0f,

							//205
							32.0f, 32.0f,
							530f, 224f,
							0.0f,0.0f,
							1.0f,1.0f,

							32.0f, 32.0f,
							0f, 224f,
							0.0f,0.0f,
							1.0f,1.0f,

							32.0f, 32.0f,
							0f, 224f,
							0.0f,0.0f,
							1.0f,1.0f,

							32.0f, 32.0f,
							0f, 224f,
							0.0f,0.0f,
							1.0f,1.0f,

							32.0f, 32.0f,
							0f, 224f,
							0.0f,0.0f,
							1.0f,1.0f,

							//210
							32.0f, 32.0f,
							0f, 224f,
							0.0f,0.0f,
							1.0f,1.0f,

							32.0f, 32.0f,
							0f, 224f,
							0.0f,0.0f,
							1.0f,1.0f,

							32.0f, 32.0f,
							0f, 224f,
							0.0f,0.0f,
							1.0f,1.0f,

							32.0f, 32.0f,
							0f, 224f,
							0.0f,0.0f,
							1.0f,1.0f,

							32.0f, 32.0f,
							0f, 224f,
							0.0f,0.0f,
							1.0f,1.0f,

							//215
							32.0f, 32.0f,
							0f, 224f,
							0.0f,0.0f,
							1.0f,1.0f,

							32.0f, 32.0f,
							0f, 224f,
							0.0f,0.0f,
							1.0f,1.0f,

							32.0f, 32.0f,
							0f, 224f,
							0.0f,0.0f,
							1.0f,1.0f,

							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							//220
							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							//225
							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							//230
							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							//235
							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							252.0f, 252.0f,
							424f, 216f,
							0.0f,0.0f,
							1.0f,1.0f,

							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							0.73f,0.74f,

							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							0.73f,0.74f,

							//240
							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							0.73f,0.74f,

							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							0.73f,0.74f,

							294.0f, 238.0f,
							334f, 135f,
							0.0f,0.0f,
							0.73f,0.74f,

							24.0f, 24.0f,
							306f, 252f,
							0.0f,0.0f,
							1.0f,1.0f,

							24.0f, 24.0f,
							588f, 252f,
							0.0f,0.0f,
							1.0f,1.0f,

							//245
							270.0f, 270.0f,
							342f, 135f,
							0.0f,0.0f,
							1.1f,1.1f,

							208.0f, 32.0f,
							273f, 495f,
							0.0f,0.0f,
							1.0f,1.0f,

							280.0f, 40.0f,
							165f, 325f,
							0.0f,0.0f,
							1.0f,1.0f,

							280.0f, 40.0f,
							165f, 255f,
							0.0f,0.0f,
							1.0f,1.0f,

							280.0f, 40.0f,
							165f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							//250
							184.0f, 40.0f,
							273f, 344f,
							0.0f,0.0f,
							1.0f,1.0f,

							184.0f, 40.0f,
							273f, 274f,
							0.0f,0.0f,
							1.0f,1.0f,

							120.0f, 24.0f,
							273f, 204f,
							0.0f,0.0f,
							1.0f,1.0f,

							522.0f, 90.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.05f,1.05f,

							33.0f, 33.0f,
							194.0f, 335f,
							0.0f,0.0f,
							1.0f,1.0f,

							//255
							33.0f, 33.0f,
							194.0f, 265f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							194.0f, 195f,
							0.0f,0.0f,
							1.0f,1.0f,

							120.0f, 24.0f,
							273f, 495f,
							0.0f,0.0f,
							1.0f,1.0f,

							720.0f, 432.0f,
							175f, 62f,
							0.0f,0.0f,
							1.0f,1.0f,

							288.0f, 8.0f,
							346f, 116f,
							0.0f,0.0f,
							2.0f,2.0f,

							//260
							288.0f, 8.0f,
							346f, 151f,
							0.0f,0.0f,
							2.0f,2.0f,

							288.0f, 8.0f,
							346f, 186f,
							0.0f,0.0f,
							2.0f,2.0f,

							288.0f, 8.0f,
							346f, 221f,
							0.0f,0.0f,
							2.0f,2.0f,

							288.0f, 8.0f,
							346f, 256f,
							0.0f,0.0f,
							2.0f,2.0f,

							288.0f, 8.0f,
							346f, 291f,
							0.0f,0.0f,
							2.0f,2.0f,

							//265
							288.0f, 8.0f,
							346f, 326f,
							0.0f,0.0f,
							2.0f,2.0f,

							288.0f, 8.0f,
							346f, 361f,
							0.0f,0.0f,
							2.0f,2.0f,

							288.0f, 8.0f,
							346f, 396f,
							0.0f,0.0f,
							2.0f,2.0f,

							148.0f, 24.0f,
							406f, 455f,
							0.0f,0.0f,
							1.0f,1.0f,

							148.0f, 24.0f,
							406f, 455f,
							0.0f,0.0f,
							1.0f,1.0f,

							//270
							44.0f, 54.0f,
							860f, 243f,
							0.0f,0.0f,
							1.0f,1.0f,

							44.0f, 54.0f,
							66f, 243f,
							0.0f,0.0f,
							1.0f,1.0f,

							257.0f, 48.0f,
							280f, 495f,
							0.0f,0.0f,
							1.0f,1.0f,

							289.0f, 160.0f,
							335f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							289.0f, 160.0f,
							0f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							//275
							289.0f, 160.0f,
							0f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							289.0f, 160.0f,
							0f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 160.0f,
							410f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 160.0f,
							0f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							144.0f, 160.0f,
							0f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							//280
							144.0f, 160.0f,
							0f, 185f,
							0.0f,0.0f,
							1.0f,1.0f,

							240.0f, 48.0f,
							380f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							240.0f, 48.0f,
							0f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							240.0f, 48.0f,
							0f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							240.0f, 48.0f,
							0f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							//285
							240.0f, 48.0f,
							380f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							240.0f, 48.0f,
							0f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							240.0f, 48.0f,
							0f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							240.0f, 48.0f,
							0f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							118.0f, 14.0f,
							380f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							//290
							118.0f, 14.0f,
							380f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							118.0f, 14.0f,
							380f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							118.0f, 14.0f,
							380f, 360f,
							0.0f,0.0f,
							1.0f,1.0f,

							324.0f, 360.0f,
							320f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							324.0f, 360.0f,
							320f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							//295
							324.0f, 360.0f,
							320f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							324.0f, 360.0f,
							320f, 85f,
							0.0f,0.0f,
							1.0f,1.0f,

							40.0f, 16.0f,
							460f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							40.0f, 16.0f,
							0f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							40.0f, 16.0f,
							0f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							//300
							40.0f, 16.0f,
							0f, 400f,
							0.0f,0.0f,
							1.0f,1.0f,

							24.0f, 24.0f,
							260f, 243f,
							0.0f,0.0f,
							1.0f,1.0f,

							24.0f, 24.0f,
							638f, 243f,
							0.0f,0.0f,
							1.0f,1.0f,

							324.0f, 360.0f,
							316f, 85f,
							0.0f,0.0f,
							1.1f,1.1f,

							396.0f, 198.0f,
							282f, 200f,
							0.0f,0.0f,
							1.0f,1.0f,

							//305
							210.0f, 58.0f,
							434f, 269f,
							0.0f,0.0f,
							1.0f,1.0f,

							184.0f, 40.0f,
							280f, 495f,
							0.0f,0.0f,
							1.0f,1.0f,

							312.0f, 192.0f,
							136f, 67f,
							0.0f,0.0f,
							1.0f,1.0f,

							18.0f, 360.0f,
							786f, 111f,
							0.0f,0.0f,
							1.0f,1.0f,

							18.0f, 72.0f,
							786f, 111f,
							0.0f,0.0f,
							1.0f,1.0f,

							//310
							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							//315
							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							//320
							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							//325
							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							//330
							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							//335
							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							//340
							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							//345
							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							//350
							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							//355
							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							//360
							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							//365
							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							//370
							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							33.0f, 33.0f,
							210f, 257f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							//375
							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							//380
							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							//385
							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							//390
							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							//395
							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							//400
							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							//405
							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							//410
							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							//415
							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							//420
							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							//425
							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							//430
							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							36.0f, 18.0f,
							0.0f, 0.0f,
							0.0f,0.0f,
							1.0f,1.0f,

							184.0f, 40.0f,
							280f, 495f,
							0.0f,0.0f,
							1.0f,1.0f,

							//435
							18.0f, 28.0f,
							260f, 10f,
							0.0f,0.0f,
							1.0f,1.0f,

							18.0f, 28.0f,
							682f, 10f,
							0.0f,0.0f,
							1.0f,1.0f
						};

					// Each strip has one anchor record whose X is kept from the literal. The
					// records after the anchor are placed at the anchor X plus k times 350, and
					// the six before anchor 28 at 410 minus k times 350. For record 22, 410 - 350
					// * 6 = -1690; for 27, 410 - 350 = 60. These writes replace the 0 X values in
					// the literal, so editing those zeros has no effect.
					mVList[(22 * paramMax) + PX] = 410 - GOALWINDOWSIZEX * (6.0f);		//pos.x
					mVList[(23 * paramMax) + PX] = 410 - GOALWINDOWSIZEX * (5.0f);		//pos.x
					mVList[(24 * paramMax) + PX] = 410 - GOALWINDOWSIZEX * (4.0f);		//pos.x
					mVList[(25 * paramMax) + PX] = 410 - GOALWINDOWSIZEX * (3.0f);		//pos.x
					mVList[(26 * paramMax) + PX] = 410 - GOALWINDOWSIZEX * (2.0f);		//pos.x
					mVList[(27 * paramMax) + PX] = 410 - GOALWINDOWSIZEX * (1.0f);		//pos.x

					// Record 28 keeps 410 from the literal. Record 29 gets 760 and 37 gets 410 +
					// 350 * 9 = 3560; the Y of 220 stays as written.
					mVList[(29 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (1.0f);		//pos.x
					mVList[(30 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (2.0f);		//pos.x
					mVList[(31 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (3.0f);		//pos.x
					mVList[(32 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (4.0f);		//pos.x
					mVList[(33 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (5.0f);		//pos.x
					mVList[(34 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (6.0f);		//pos.x
					mVList[(35 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (7.0f);		//pos.x
					mVList[(36 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (8.0f);		//pos.x
					mVList[(37 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (9.0f);		//pos.x

					// The same scheme applies to records 45 to 53, with record 44 at 410 as the
					// anchor: 45 gets 760 and 53 gets 3560.
					mVList[(45 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (1.0f);		//pos.x
					mVList[(46 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (2.0f);		//pos.x
					mVList[(47 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (3.0f);		//pos.x
					mVList[(48 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (4.0f);		//pos.x
					mVList[(49 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (5.0f);		//pos.x
					mVList[(50 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (6.0f);		//pos.x
					mVList[(51 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (7.0f);		//pos.x
					mVList[(52 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (8.0f);		//pos.x
					mVList[(53 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (9.0f);		//pos.x

					// Records 61 to 69 use base 425, which matches record 60's X in the literal.
					// Record 61 gets 775 and 69 gets 3575.
					mVList[(61 * paramMax) + PX] = 425 + GOALWINDOWSIZEX * (1.0f);		//pos.x
					mVList[(62 * paramMax) + PX] = 425 + GOALWINDOWSIZEX * (2.0f);		//pos.x
					mVList[(63 * paramMax) + PX] = 425 + GOALWINDOWSIZEX * (3.0f);		//pos.x
					mVList[(64 * paramMax) + PX] = 425 + GOALWINDOWSIZEX * (4.0f);		//pos.x
					mVList[(65 * paramMax) + PX] = 425 + GOALWINDOWSIZEX * (5.0f);		//pos.x
					mVList[(66 * paramMax) + PX] = 425 + GOALWINDOWSIZEX * (6.0f);		//pos.x
					mVList[(67 * paramMax) + PX] = 425 + GOALWINDOWSIZEX * (7.0f);		//pos.x
					mVList[(68 * paramMax) + PX] = 425 + GOALWINDOWSIZEX * (8.0f);		//pos.x
					mVList[(69 * paramMax) + PX] = 425 + GOALWINDOWSIZEX * (9.0f);		//pos.x

					// Records 77 to 85 use base 360, which is record 76's X. Record 77 gets 710
					// and 85 gets 3510.
					mVList[(77 * paramMax) + PX] = 360 + GOALWINDOWSIZEX * (1.0f);		//pos.x
					mVList[(78 * paramMax) + PX] = 360 + GOALWINDOWSIZEX * (2.0f);		//pos.x
					mVList[(79 * paramMax) + PX] = 360 + GOALWINDOWSIZEX * (3.0f);		//pos.x
					mVList[(80 * paramMax) + PX] = 360 + GOALWINDOWSIZEX * (4.0f);		//pos.x
					mVList[(81 * paramMax) + PX] = 360 + GOALWINDOWSIZEX * (5.0f);		//pos.x
					mVList[(82 * paramMax) + PX] = 360 + GOALWINDOWSIZEX * (6.0f);		//pos.x
					mVList[(83 * paramMax) + PX] = 360 + GOALWINDOWSIZEX * (7.0f);		//pos.x
					mVList[(84 * paramMax) + PX] = 360 + GOALWINDOWSIZEX * (8.0f);		//pos.x
					mVList[(85 * paramMax) + PX] = 360 + GOALWINDOWSIZEX * (9.0f);		//pos.x

					// The base is 470, from record 92. Record 93 gets 820 and 101 gets 3620.
					mVList[(93 * paramMax) + PX] = 470 + GOALWINDOWSIZEX * (1.0f);		//pos.x
					mVList[(94 * paramMax) + PX] = 470 + GOALWINDOWSIZEX * (2.0f);		//pos.x
					mVList[(95 * paramMax) + PX] = 470 + GOALWINDOWSIZEX * (3.0f);		//pos.x
					mVList[(96 * paramMax) + PX] = 470 + GOALWINDOWSIZEX * (4.0f);		//pos.x
					mVList[(97 * paramMax) + PX] = 470 + GOALWINDOWSIZEX * (5.0f);		//pos.x
					mVList[(98 * paramMax) + PX] = 470 + GOALWINDOWSIZEX * (6.0f);		//pos.x
					mVList[(99 * paramMax) + PX] = 470 + GOALWINDOWSIZEX * (7.0f);		//pos.x
					mVList[(100 * paramMax) + PX] = 470 + GOALWINDOWSIZEX * (8.0f);		//pos.x
					mVList[(101 * paramMax) + PX] = 470 + GOALWINDOWSIZEX * (9.0f);		//pos.x

					// The base is 460, from record 140. Record 141 gets 810 and 149 gets 3610.
					mVList[(141 * paramMax) + PX] = 460 + GOALWINDOWSIZEX * (1.0f);		//pos.x
					mVList[(142 * paramMax) + PX] = 460 + GOALWINDOWSIZEX * (2.0f);		//pos.x
					mVList[(143 * paramMax) + PX] = 460 + GOALWINDOWSIZEX * (3.0f);		//pos.x
					mVList[(144 * paramMax) + PX] = 460 + GOALWINDOWSIZEX * (4.0f);		//pos.x
					mVList[(145 * paramMax) + PX] = 460 + GOALWINDOWSIZEX * (5.0f);		//pos.x
					mVList[(146 * paramMax) + PX] = 460 + GOALWINDOWSIZEX * (6.0f);		//pos.x
					mVList[(147 * paramMax) + PX] = 460 + GOALWINDOWSIZEX * (7.0f);		//pos.x
					mVList[(148 * paramMax) + PX] = 460 + GOALWINDOWSIZEX * (8.0f);		//pos.x
					mVList[(149 * paramMax) + PX] = 460 + GOALWINDOWSIZEX * (9.0f);		//pos.x

					// The icon grids use the 280 pitch instead, in four blocks of four (174–177,
					// 179–182, 184–187, 189–192). Records 173, 178, 183 and 188 are skipped and
					// keep 424 from the literal, so each group of five reads 424, 704, 984, 1264,
					// 1544.
					mVList[(174 * paramMax) + PX] = 424 + GOALWINDOWSIZEY * (1.0f);		//pos.x
					mVList[(175 * paramMax) + PX] = 424 + GOALWINDOWSIZEY * (2.0f);		//pos.x
					mVList[(176 * paramMax) + PX] = 424 + GOALWINDOWSIZEY * (3.0f);		//pos.x
					mVList[(177 * paramMax) + PX] = 424 + GOALWINDOWSIZEY * (4.0f);		//pos.x
					mVList[(179 * paramMax) + PX] = 424 + GOALWINDOWSIZEY * (1.0f);		//pos.x
					mVList[(180 * paramMax) + PX] = 424 + GOALWINDOWSIZEY * (2.0f);		//pos.x
					mVList[(181 * paramMax) + PX] = 424 + GOALWINDOWSIZEY * (3.0f);		//pos.x
					mVList[(182 * paramMax) + PX] = 424 + GOALWINDOWSIZEY * (4.0f);		//pos.x
					mVList[(184 * paramMax) + PX] = 424 + GOALWINDOWSIZEY * (1.0f);		//pos.x
					mVList[(185 * paramMax) + PX] = 424 + GOALWINDOWSIZEY * (2.0f);		//pos.x
					mVList[(186 * paramMax) + PX] = 424 + GOALWINDOWSIZEY * (3.0f);		//pos.x
					mVList[(187 * paramMax) + PX] = 424 + GOALWINDOWSIZEY * (4.0f);		//pos.x
					mVList[(189 * paramMax) + PX] = 424 + GOALWINDOWSIZEY * (1.0f);		//pos.x
					mVList[(190 * paramMax) + PX] = 424 + GOALWINDOWSIZEY * (2.0f);		//pos.x
					mVList[(191 * paramMax) + PX] = 424 + GOALWINDOWSIZEY * (3.0f);		//pos.x
					mVList[(192 * paramMax) + PX] = 424 + GOALWINDOWSIZEY * (4.0f);		//pos.x

					// Records 194 to 197 step from record 193's 472, giving 752 to 1592.
					mVList[(194 * paramMax) + PX] = 472 + GOALWINDOWSIZEY * (1.0f);		//pos.x
					mVList[(195 * paramMax) + PX] = 472 + GOALWINDOWSIZEY * (2.0f);		//pos.x
					mVList[(196 * paramMax) + PX] = 472 + GOALWINDOWSIZEY * (3.0f);		//pos.x
					mVList[(197 * paramMax) + PX] = 472 + GOALWINDOWSIZEY * (4.0f);		//pos.x

					// Records 199 to 202 step from record 198's 532, giving 812 to 1652.
					mVList[(199 * paramMax) + PX] = 532 + GOALWINDOWSIZEY * (1.0f);		//pos.x
					mVList[(200 * paramMax) + PX] = 532 + GOALWINDOWSIZEY * (2.0f);		//pos.x
					mVList[(201 * paramMax) + PX] = 532 + GOALWINDOWSIZEY * (3.0f);		//pos.x
					mVList[(202 * paramMax) + PX] = 532 + GOALWINDOWSIZEY * (4.0f);		//pos.x

					// Records 206 to 217 repeat the triple 390, 460, 530 of records 203 to 205,
					// shifted by another 280 for each later triple. This first shifted triple
					// lands at 670, 740 and 810.
					mVList[(206 * paramMax) + PX] = 390 + GOALWINDOWSIZEY * (1.0f);		//pos.x
					mVList[(207 * paramMax) + PX] = 460 + GOALWINDOWSIZEY * (1.0f);		//pos.x
					mVList[(208 * paramMax) + PX] = 530 + GOALWINDOWSIZEY * (1.0f);		//pos.x

					// The second shifted triple lands at 950, 1020 and 1090.
					mVList[(209 * paramMax) + PX] = 390 + GOALWINDOWSIZEY * (2.0f);		//pos.x
					mVList[(210 * paramMax) + PX] = 460 + GOALWINDOWSIZEY * (2.0f);		//pos.x
					mVList[(211 * paramMax) + PX] = 530 + GOALWINDOWSIZEY * (2.0f);		//pos.x

					// The third shifted triple lands at 1230, 1300 and 1370.
					mVList[(212 * paramMax) + PX] = 390 + GOALWINDOWSIZEY * (3.0f);		//pos.x
					mVList[(213 * paramMax) + PX] = 460 + GOALWINDOWSIZEY * (3.0f);		//pos.x
					mVList[(214 * paramMax) + PX] = 530 + GOALWINDOWSIZEY * (3.0f);		//pos.x

					// The fourth shifted triple lands at 1510, 1580 and 1650.
					mVList[(215 * paramMax) + PX] = 390 + GOALWINDOWSIZEY * (4.0f);		//pos.x
					mVList[(216 * paramMax) + PX] = 460 + GOALWINDOWSIZEY * (4.0f);		//pos.x
					mVList[(217 * paramMax) + PX] = 530 + GOALWINDOWSIZEY * (4.0f);		//pos.x

					// Records 274 to 276 step by 350 from record 273's 335, giving 685, 1035 and
					// 1385.
					mVList[(274 * paramMax) + PX] = 335 + GOALWINDOWSIZEX * (1.0f);		//pos.x
					mVList[(275 * paramMax) + PX] = 335 + GOALWINDOWSIZEX * (2.0f);		//pos.x
					mVList[(276 * paramMax) + PX] = 335 + GOALWINDOWSIZEX * (3.0f);		//pos.x

					// Records 278 to 280 step from record 277's 410, giving 760, 1110 and 1460.
					mVList[(278 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (1.0f);		//pos.x
					mVList[(279 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (2.0f);		//pos.x
					mVList[(280 * paramMax) + PX] = 410 + GOALWINDOWSIZEX * (3.0f);		//pos.x

					// This is the first of two rows of three after anchors 281 and 285, both at
					// 380. Each row gets 730, 1080 and 1430.
					mVList[(282 * paramMax) + PX] = 380 + GOALWINDOWSIZEX * (1.0f);		//pos.x
					mVList[(283 * paramMax) + PX] = 380 + GOALWINDOWSIZEX * (2.0f);		//pos.x
					mVList[(284 * paramMax) + PX] = 380 + GOALWINDOWSIZEX * (3.0f);		//pos.x

					// This is the second row, after anchor 285, with the same 730, 1080 and 1430.
					mVList[(286 * paramMax) + PX] = 380 + GOALWINDOWSIZEX * (1.0f);		//pos.x
					mVList[(287 * paramMax) + PX] = 380 + GOALWINDOWSIZEX * (2.0f);		//pos.x
					mVList[(288 * paramMax) + PX] = 380 + GOALWINDOWSIZEX * (3.0f);		//pos.x

					// Records 298 to 300 step from record 297's 460, giving 810, 1160 and 1510.
					// These are the last adjustments; the rest of the table is used exactly as
					// written.
					mVList[(298 * paramMax) + PX] = 460 + GOALWINDOWSIZEX * (1.0f);		//pos.x
					mVList[(299 * paramMax) + PX] = 460 + GOALWINDOWSIZEX * (2.0f);		//pos.x
					mVList[(300 * paramMax) + PX] = 460 + GOALWINDOWSIZEX * (3.0f);		//pos.x


					//背景用の画像をロード
					if(m_backSprite==null)
					{
						// The dim overlay is built only when m_backSprite is null, so an existing
						// instance is kept rather than replaced. It uses the built-in white
						// texture, so its Color alone decides what it shows.
						var texInfo = Director.Instance.GL.WhiteTextureInfo;
						m_backSprite = new SpriteUV {TextureInfo = texInfo};
						m_backSprite.Position = new Vector2(0f, 0f);
						// With SpriteUV's default unit quad, this scale makes the overlay span 960
						// by 544 from the origin.
						m_backSprite.Scale = new Vector2(960f, 544f);
						// Black at half alpha darkens whatever lies beneath it instead of hiding
						// it.
						m_backSprite.Color = new Vector4(0f, 0f, 0f, 0.5f);	//RGB+Alpha(1.0f == 100%)
						m_backSprite.BlendMode = BlendMode.Normal;
						// It starts hidden. The layout loop adds it as a child, but it shows
						// nothing until Visible is set to true.
						m_backSprite.Visible = false;
					}

					if (m_CreditBase == null)
					{
						// This is an empty node, created once like the overlay. The layout loop
						// inserts it among the children right after sprite 2.
						m_CreditBase = new Node();
					}
					//SpriteUVのイメージ情報

					for (int i = 0; i < 437; i++)
					{
						// This is the start of record i in the flat table; every field read below
						// is an offset from it.
						int listPos = i * paramMax;
						// Only sprites 0 to 21, the ones loaded in steps 0 and 1 up to the 522x90
						// one, start visible. Every later sprite starts hidden.
						if (i <= 21)
						{
							mspList[i].Visible = true;
						}
						else
						{
							mspList[i].Visible = false;
						}

						// The position comes straight from the record, including the X values
						// adjusted above. For sprite 29 this gives (760, 220).
						mspList[i].Position = new Vector2(mVList[listPos + PX], mVList[listPos + PY]);	//画像中心位置
						// The record's width and height are used only here. Halving them gives the
						// pivot, for example (450, 224) for the 900x448 record 0 and (72, 40) for
						// the 144x80 strips.
						mspList[i].Pivot = new Vector2(mVList[listPos + GW] / 2, mVList[listPos + GH] / 2);	//画像左下から画像サイズの半分中心点にずらす
						// The scale comes from the record's last two floats. Record 0 gives (1.13,
						// 1.07), and records 238 to 242 give (0.73, 0.74).
						mspList[i].Scale = new Vector2(mVList[listPos + scaleX], mVList[listPos + scaleY]);
						// Every table-driven sprite is set to untinted, fully opaque white.
						mspList[i].Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
						// Sprites join the scene's children in index order, so the child order
						// follows mspList except where the two extra nodes are inserted.
						AddChild(mspList[i]);

						// mDirectListX grows by one entry per sprite, so its index i pairs with
						// mspList[i]. These entries get no position or scale here.
						mDirectListX.Add(new DirectUIOffset());
				
						// Inserting the overlay right after sprite 152 places it between 152 and
						// 153 among the children. It therefore lies over sprites 0 to 152, and 153
						// onward lie over it.
						if (i == 152)
							AddChild(m_backSprite);
						// The credit node goes in after sprite 2 and before sprite 3, between the
						// first and second copies of the menu background.
						if (i == 2)
							AddChild(m_CreditBase);
					}

					// The classic command (438-440: base, logo, icon) takes the slot the table leaves
					// free between the third command and the last, 70 below the third.
					while (mDirectListX.Count < mspList.Count)
					{
						// This pads mDirectListX to one entry per sprite, covering the sprites
						// past the 437 laid out above. Without it, indexing 438 to 440 below would
						// run past the end of the list.
						mDirectListX.Add(new DirectUIOffset());
					}
					for (int i = 438; i <= 440; i++)
					{
						// Each classic part reads its anchor from the matching block of four: 438
						// reads sprite 11, 439 reads 15, and 440 reads 19.
						SpriteUV third = mspList[11 + (i - 438) * 4];
						// The anchors' positions are only set by the layout loop, so this loop
						// must stay after it. With the table values, 438 lands at (165, 157), 439
						// at (273, 176) and 440 at (194, 166).
						mspList[i].Position = new Vector2(third.Position.X, third.Position.Y - 70.0f);
						// These sprites have no table record, so they copy the anchor's pivot
						// instead of deriving one.
						mspList[i].Pivot = third.Pivot;
						mspList[i].Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
						// Unlike the table-driven entries, these DirectUIOffset entries get the
						// final position and a unit scale.
						mDirectListX[i].mPosition = mspList[i].Position;
						mDirectListX[i].mScale = new Vector2(1.0f, 1.0f);
						// These are added after sprite 436, so they come last among the children,
						// above the overlay.
						AddChild(mspList[i]);
					}

					//保存したスコアのロード
					FenlerenUserData userData = FenlerenUserData.getData();
					// The four classic totals are read from the saved user data once, during step
					// 7, and stored in the scene's fields.
					m_Classic_ScoreA = userData.mClassicData.syvatro2ndTotal;
					m_Classic_ScoreB = userData.mClassicData.zenchariTotal;
					m_Classic_ScoreC = userData.mClassicData.syvatroMenTotal;
					m_Classic_ScoreD = userData.mClassicData.syvatroGpTotal;
				}
				else if (initStep == 8)
				{
					//簡潔に一個にまとめてみた
					ReLoad();
					// Together with the ReLoad call before it, these loaders run only in step 8.
					// By then every sprite exists, is laid out and is a child of the scene.
					TextLoad();
					Award_Load();
					Ranking_Load();
					ClassicLoad();

					// The starting mode is chosen after every loader. Only then is initFlag
					// cleared, so this call is the one that returns true.
					ChangeMode(Mode.Mode_select);
					//??初期化終了
					initFlag = false;
				}
				// This advances after every step, including 8, which leaves initStep at 9. Nothing
				// here reads it again once initFlag is false.
				initStep++;
			}
		// This is false while steps remain. It is true from the call that completes step 8 onward,
		// and later calls return true at once without doing any work.
		return !initFlag;
		}
	}
}
