/*
 * Loads and releases the sprites this menu scene shows. ClassicLoad builds 40 image sprites for
 * classic mode. ReLoad renders 50 text sprites for stage numbers, per-area crown and medal counts,
 * the medal total and trophy thresholds, and Clear detaches and frees those text sprites. TextLoad
 * fills messageList from a CSV file and makes message sprites, and Award_Load reads award text
 * from that list, so TextLoad must run first. Every sprite added as a child here starts hidden,
 * and ClassicLoad, ReLoad and Award_Load also append DirectUIOffset entries to their own offset
 * lists.
 */
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Input;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Syvatro{
	public partial class MenuScene : Node
	{
		//クラシックモードのリソースを読み込む関数
		public void ClassicLoad()
		{
			// Fills the list in a fixed order: 28 tiled sprites, then 8 sprites of a second image,
			// then 4 singles, giving index ranges 0–27, 28–35 and 36–39, assuming the list starts
			// empty.
			for (int i = 0; i < 28; ++i) {
				mspClassicTileList.Add(Sample.Support.TiledSpriteFromFile("/Application/resources/img_PSMsize/09w_00.png",StageViews,1));
			}
			
			for (int i = 0; i < 8; ++i) {						//BIGサークル写真
					mspClassicTileList.Add(Sample.Support.SpriteFromFile("/Application/resources/img_PSMsize/09w_10.png"));
			}
			{
				// Each art image is loaded twice, so the Latest and Classic slots hold separate
				// sprite objects of the same pictures.
				mspClassicTileList.Add(Sample.Support.SpriteFromFile("/Application/resources/img_PSMsize/09w_11.png"));			// LatestArt1
				mspClassicTileList.Add(Sample.Support.SpriteFromFile("/Application/resources/img_PSMsize/09w_12.png"));			// LatestArt2
				mspClassicTileList.Add(Sample.Support.SpriteFromFile("/Application/resources/img_PSMsize/09w_11.png"));			// ClassicArt1
				mspClassicTileList.Add(Sample.Support.SpriteFromFile("/Application/resources/img_PSMsize/09w_12.png"));			// ClassicArt2
			}
			
			//クラシックの画像をDirectUIに登録
			for (int i = 0; i < 44; ++i)
			{
				// The loop runs to 44 though only 40 sprites exist, so indices 40–43 get a
				// DirectUIOffset but no sprite, and mDirectListTile ends four entries longer than
				// the sprite list.
				if(i < 40)
				{
					mspClassicTileList[i].Visible	= false;
					mspClassicTileList[i].Color		= new Vector4( 1.0f, 1.0f, 1.0f, 1.0f );
					AddChild(mspClassicTileList[i]);								// 子要素に登録
				}
				mDirectListTile.Add(new DirectUIOffset());
			}
			
			//クラシックモードのゲー時アニメフラグを初期化
			for (int i = 0; i < 4; i++)
			{
				// isClassicOpen must be allocated with at least 4 entries before ClassicLoad runs.
				isClassicOpen[i] = false;
				
			}
		}
		
		public void ReLoad()
		{
			// One row of eight values per text sprite, in the same order the sprites are appended
			// below; the last loop reads each row through the offsets PX, PY, GW, GH, scaleX and
			// scaleY from i * paramMax.
			float[] tex_x = {
				// 0～9ピース目(ステージ番号)
				24.0f, 24.0f, 520.0f, 398.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 520.0f, 398.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 520.0f, 398.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 520.0f, 398.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 520.0f, 398.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 520.0f, 398.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 520.0f, 398.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 520.0f, 398.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 520.0f, 398.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 520.0f, 398.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				
				// 10～25ピース目(クラウン数)
				24.0f, 24.0f, 406.0f, 125.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 406.0f, 125.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 406.0f, 125.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 406.0f, 125.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 406.0f, 125.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 406.0f, 125.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 406.0f, 125.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 406.0f, 125.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 406.0f, 125.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 406.0f, 125.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 406.0f, 125.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 406.0f, 125.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 406.0f, 125.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 406.0f, 125.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 406.0f, 125.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				24.0f, 24.0f, 406.0f, 125.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				
				// 26～41ピース目(メダル数)
				160.0f, 32.0f, 510.0f, 122.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 510.0f, 122.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 510.0f, 122.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 510.0f, 122.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 510.0f, 122.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 510.0f, 122.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 510.0f, 122.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 510.0f, 122.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 510.0f, 122.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 510.0f, 122.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 510.0f, 122.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 510.0f, 122.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 510.0f, 122.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 510.0f, 122.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 510.0f, 122.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 510.0f, 122.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				
				// 42ピース目(メダル総数)
				32.0f, 32.0f, 886.0f, 12.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				
				// 43～49ピース目(トロフィーの番号)
				160.0f, 32.0f, 520.0f, 280.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 520.0f, 280.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 520.0f, 280.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 520.0f, 280.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 520.0f, 280.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 520.0f, 280.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				160.0f, 32.0f, 520.0f, 280.0f, 0.0f, 0.0f, 1.0f, 1.0f,
			};
			
			// リストの定義
			Font font = new Font(FontAlias.System, 24, FontStyle.Regular);
			// Only ten labels exist, so StageViews above 10 would index past the end of this
			// array.
			string[] stageNumbers = {
				"1", "2", "3", "4", "5", "6", "7", "8", "9", "10",
			};
			
			// ひとつ目のリストの登録
			for (int i = 0; i < StageViews; ++i)
			{
				Texture2D tex	= Sample.Support.createTexture( stageNumbers[i], font, uint.MaxValue );
				TextureInfo texInfo = new TextureInfo( tex, new Vector2i( 1, 1 ) );
				SpriteTile sprite0	= new SpriteTile { TextureInfo = texInfo };
				sprite0.Quad.S		= new Vector2( tex.Width, tex.Height );
				sprite0.Scale		= new Vector2( 1.0f );
				sprite0.BlendMode	= BlendMode.Normal;
				sprite0.Visible		= (i < StageViews);								// 元々表示する枚数
				mspTileList.Add( sprite0 );
			}
			
			// ふたつ目のリスト(各陸のクラウン数)の登録
			for (int i = 0; i < 16; ++i)
			{
				// Counts the crowns of one area. The first six slots use normal mode and the rest
				// use the other mode.
				int result	= 0;
				int	no		= 0;
				bool		isNormalMode	= true;
	
				if( i < 6)
				{
					// Reverses the order for the first six slots: i = 0 reads area 5 and i = 5
					// reads area 0.
					no			= 6 - (i + 1);
				}
				else
				{
					// With StageViews at 10, slots 6–15 read areas 0–9 in order.
					no				= ( i - 6) % StageViews;
					isNormalMode	= false;
				}
				for( int j= 0; j < 5; ++j )
				{
					int nFlag = MainScene.getRoot().getMedalAndCrownFlag(isNormalMode, no, j );
					// A flag of 15 means all four low bits are set; each of the five stages that
					// meets this adds one, so result ranges 0–5.
					if( nFlag == 15 ){ result++;}
				}
				
				Texture2D tex		= Sample.Support.createTexture( result.ToString(), font, uint.MaxValue );
				TextureInfo texInfo	= new TextureInfo( tex, new Vector2i( 1, 1 ) );
				SpriteTile sprite	= new SpriteTile{ TextureInfo = texInfo };
				sprite.Quad.S		= new Vector2( tex.Width, tex.Height );
				sprite.Scale		= new Vector2( 1.0f );
				sprite.BlendMode	= BlendMode.Normal;
				sprite.Visible		= true;
				
				mspTileList.Add( sprite ); 
			}
			// The font is used only while the textures above are created, so it is released before
			// the next group.
			font.Dispose();
			
			Font font2			= new Font( FontAlias.System, 32, FontStyle.Bold ); // フォント
			int allMedalCount	= 0;
			
			// みっつ目のリスト(各陸のメダル数)の登録
			for (int i = 0; i < 16; ++i)
			{
				int	no				= 0;
				bool isNormalMode	= true;
				
				if( i < 6)
				{
					no				= 6 - (i + 1);
				}
				else
				{
					no				= ( i - 6) % StageViews;
					isNormalMode	= false;
				}
				int result	= 0;
				for( int j= 0; j < 5; ++j )
				{
					int nFlag = MainScene.getRoot().getMedalAndCrownFlag( isNormalMode, no, j );
					// Bits 1, 2 and 4 each count as one medal, so one stage gives at most 3 and
					// five stages at most 15, the fixed denominator in the label.
					if( (nFlag  & 1 ) != 0 ){ result++; }
					if( (nFlag & 2 ) != 0 ){ result++; }
					if( (nFlag  & 4 ) != 0 ){ result++; }
				}
				
				
				// Right-aligns the count to two characters, e.g. result 7 gives " 7/15" and 12
				// gives "12/15".
				Texture2D tex		= Sample.Support.createTexture((string.Format("{0,2}",result) + "/15") ,
																						font2, uint.MaxValue );
				TextureInfo texInfo	= new TextureInfo( tex, new Vector2i( 1, 1 ) );
				SpriteTile sprite	= new SpriteTile { TextureInfo = texInfo };
				sprite.Quad.S		= new Vector2( tex.Width, tex.Height );
				sprite.Scale		= new Vector2( 1.0f );
				sprite.BlendMode	= BlendMode.Normal;
				sprite.Visible		= true;
		
				mspTileList.Add( sprite );
				// Sixteen areas at up to 15 medals each total at most 240, which fits the
				// three-character field used for the total.
				allMedalCount		+= result;
			}
			// 最終画面に出す総数
			{
				Texture2D tex		= Sample.Support.createTexture((string.Format("{0,3}",allMedalCount)) ,
																						font2, uint.MaxValue );
				TextureInfo texInfo = new TextureInfo(tex, new Vector2i(1, 1));
				SpriteTile sprite	= new SpriteTile { TextureInfo = texInfo };
				sprite.Quad.S		= new Vector2( tex.Width, tex.Height );
				sprite.Scale		= new Vector2( 1.0f );
				sprite.BlendMode	= BlendMode.Normal;
				mspTileList.Add( sprite ); 
			}
			
			// 最終画面に出すトロフィーの番号
			{
				// The strings are already three characters wide (" 50" is padded by hand), so the
				// {0,3} format leaves them unchanged.
				string[] strforTrophyNum	= {
					"225", "200", "175", "150", "125", "100", " 50",
				}; 
				for (int i = 0; i < 7; ++i)
				{
					Texture2D tex		= Sample.Support.createTexture( (string.Format("{0,3}",strforTrophyNum[i]) ) ,
																									font2, uint.MaxValue );
					TextureInfo texInfo	= new TextureInfo( tex, new Vector2i( 1, 1 ) );
					SpriteTile sprite	= new SpriteTile { TextureInfo = texInfo };
					sprite.Quad.S		= new Vector2( tex.Width, tex.Height );
					sprite.Scale		= new Vector2( 1.0f );
					sprite.BlendMode	= BlendMode.Normal;
					mspTileList.Add( sprite ); 
				}
			}
			font2.Dispose();
			
			// テキスト共通事項
			for (int i = 0; i < 50; ++i)									// テキスト登録
			{
				// Lists grouped as 0–9 stage numbers, 10–25 crowns, 26–41 medals, 42 total and
				// 43–49 trophies only when StageViews is 10. Any other value shifts the rows and
				// leaves the list short of or past 50.
				int id = i * paramMax;
				mspTileList[i].Visible		= false;						// 最初は表示しない
				mspTileList[i].Position		= new Vector2( tex_x[id+PX], tex_x[id+PY] );
				mspTileList[i].Pivot		= new Vector2( (tex_x[id + GW] / 2.0f), (tex_x[id + GH] / 2.0f) );
				mspTileList[i].Scale		= new Vector2( tex_x[id+scaleX], tex_x[id+scaleY] );
				// Stage numbers and crown counts (indices 0–25) are drawn white, and the medal,
				// total and trophy texts are drawn black.
				if(i < 26)
				{
					mspTileList[i].Color = new Vector4( 1.0f, 1.0f, 1.0f, 1.0f );
				}
				else
				{
					mspTileList[i].Color = new Vector4( 0.0f, 0.0f, 0.0f, 1.0f );
				}
				AddChild(mspTileList[i]);									// 子要素に登録
				mDirectListfontX.Add(new DirectUIOffset());					// フォントの画像をDirectUIに登録
			}
		}
		
		// デバッグフォント作成
		public void DebugFontCreate ()
		{
		}
		
		// デバッグフォントの一部更新 (更新頻度高めなものに使用) 
		public void DebugFontRefresh (  )
		{
			DebugFontCreate (  );
		}
		
		/// <summary>
		/// Assumes ReLoad has already added at least 50 sprites; fewer would make the first loop
		/// index out of range.
		/// </summary>
		public void Clear()
		{
			for( int i = 0; i < 50; ++i )
			{
				// 子要素から削除
				RemoveChild( mspTileList[i], false );
			}
			// Nodes are detached before their textures are disposed, so no disposed texture is
			// still attached to the scene. Each texture is released, then its TextureInfo, and the
			// list is emptied so ReLoad can rebuild from index 0.
			int nListCount = mspTileList.Count;
			for (int i = 0; i < nListCount ; ++i)
			{
				// テクスチャの開放
				mspTileList[i].TextureInfo.Texture.Dispose();
				mspTileList[i].TextureInfo.Texture = null;
				mspTileList[i].TextureInfo.Dispose();
				mspTileList[i].TextureInfo = null;
			}
			mspTileList.Clear();

			if( mDebugTile != null )
			{
				RemoveChild( mDebugTile, false );
			}
			mDebugTile	= null;
		}
		
		//グローバル変数を文字リストに格納する関数
		public void TextLoad()
		{			
			string str  = string.Empty;
			
			// Each line of the UTF-8 CSV becomes one entry, so later code finds a message by its
			// line position.
			StreamReader sr	= new StreamReader("/Application/resources/text/us/textdata.csv", Encoding.GetEncoding("utf-8"));
			
			while( (str = sr.ReadLine())!= null)
			{
				string[] words = str.Split(',');
						
				// Only the text before the first comma is kept; any further fields on the line are
				// dropped.
				messageList.Add(words[0]);
			}
			sr.Close();
			sr.Dispose();
			
			var nNum = messageList.Count;
			for (int i = 0; i < nNum; ++i)
			{
				// Commas separate CSV fields, so a '*' in the file stands for a comma inside a
				// message and is restored here.
				messageList[i] = messageList[i].Replace('*', ',');
			}
			
			Font font = new Font( FontAlias.System, 24, FontStyle.Bold );		// フォント
			// コール秘密部分の文字を格納
			for( int i = 0; i < 12; ++i)
			{
				Texture2D tex		= Sample.Support.createTexture( messageList[3 + i], font, uint.MaxValue );
				TextureInfo texInfo	= new TextureInfo( tex, new Vector2i( 1, 1 ) );
				SpriteTile sprite	= new SpriteTile { TextureInfo = texInfo };
				sprite.Quad.S		= new Vector2( tex.Width, tex.Height );
				sprite.Scale		= new Vector2( 1.0f );
				sprite.BlendMode	= BlendMode.Normal;
				messageTileList.Add( sprite );
			}
			// GameTips部分の文字を格納
			for( int i = 0; i < 9; ++i)
			{
				Texture2D tex		= Sample.Support.createTexture( messageList[18 + i], font, uint.MaxValue );
				TextureInfo texInfo	= new TextureInfo( tex, new Vector2i( 1, 1 ) );
				SpriteTile sprite	= new SpriteTile { TextureInfo = texInfo };
				sprite.Quad.S		= new Vector2( tex.Width, tex.Height );
				sprite.Scale		= new Vector2( 1.0f );
				sprite.BlendMode	= BlendMode.Normal;
				messageTileList.Add( sprite );
			}
			
			font.Dispose();
			
			// Covers exactly the 21 tiles added above, assuming messageTileList started empty.
			for (int i = 0; i < (12 + 9); ++i)
			{
				//点滅する位置
				messageTileList[i].Visible	= false;						// ピースを非表示
				// All 21 message sprites share one position and stay hidden until other code shows
				// one of them.
				messageTileList[i].Position	= new Vector2( 0.0f, 24.0f );
				messageTileList[i].Color		= new Vector4( 1.0f, 1.0f, 1.0f, 1.0f );
				// 子要素に登録
				AddChild( messageTileList[i] );
			}
		}
		
		/// <summary>
		/// Needs messageList loaded by TextLoad with at least 153 lines, since record text reaches
		/// index 152.
		/// </summary>
		public void Award_Load()
		{
			float[] tex_x = {
				//トロピー画像の紙
				32.0f, 32.0f, 240.0f, 100.0f, 0.0f, 0.0f, 1.0f, 1.0f,
				//トロピーの影の部分
				32.0f, 32.0f, 240.0f, 100.0f, 0.0f, 0.0f, 1.0f, 1.0f,
			};
			
			Font font = new Font( FontAlias.System, 22, FontStyle.Bold );		// フォント
			Font font2 = new Font( FontAlias.System, 18, FontStyle.Bold );		// フォント
			// 第一引数は隠し　第二引数は取ってあるかどうか
			for (int i = 0; i < 62; i++)
			{
				int get				= 0;
				if(Achievement.IsAchievementGet(i + 1))						// 取得済みなら
				{
					get				= ( i + 1 );
				}
				//第１項目 アワード名
				Texture2D tex		= Sample.Support.createTexture( messageList[27 + get], font, uint.MaxValue );
				TextureInfo texInfo	= new TextureInfo( tex, new Vector2i( 1, 1 ) );
				SpriteTile sprite	= new SpriteTile { TextureInfo = texInfo };
				sprite.Quad.S		= new Vector2( tex.Width, tex.Height );
				sprite.Scale		= new Vector2( 1.0f );
				sprite.BlendMode	= BlendMode.Normal;
				mspTileAwardList.Add(sprite);
			}
			
			for (int i = 0; i < 62; i++)
			{
				int get				= 0;
				if(Achievement.IsAchievementGet(i + 1))				// 取得済みなら
				{
					get			= ( i + 1 );					// ファイル郡最初のOFFSETをずらす カウントの関係で１を足す						
				}
				//第2項目 アワードの実績
				Texture2D tex		= Sample.Support.createTexture( messageList[90 + get], font2, uint.MaxValue );
				TextureInfo texInfo	= new TextureInfo( tex, new Vector2i( 1, 1 ) );
				SpriteTile sprite	= new SpriteTile { TextureInfo = texInfo };
				sprite.Quad.S		= new Vector2( tex.Width, tex.Height );
				sprite.Scale		= new Vector2( 1.0f );
				sprite.BlendMode	= BlendMode.Normal;
				mspTileAwardList.Add(sprite);
			}
			font.Dispose();
			font2.Dispose();
			
			//アワードとその実績をDirectUIに登録
			for (int i = 0; i < 62; ++i)
			{
				//アワードの文字
				mspTileAwardList[i].Visible		= false;													// ピースを非表示
				// Names are stacked 70 pixels apart from y = 120, e.g. award i = 2 sits at y =
				// 260.
				mspTileAwardList[i].Position	= new Vector2( 300.0f , (120.0f + (i*70)));		//表示させる位置
				mspTileAwardList[i].Color		= new Vector4( 1.0f, 1.0f, 1.0f, 1.0f );
				
				AddChild( mspTileAwardList[i] );																// 子要素に登録
				mDirectAwardList.Add(new DirectUIOffset());													// テキストの画像をDirectUIに登録
			}
			
			for (int i = 62; i < (62 * 2); ++i)
			{
				//アワードの実績部分
				mspTileAwardList[i].Visible		= false;													// ピースを非表示
				// Records use their own list index in the same formula, so they continue below the
				// names from y = 120 + 62 * 70 = 4460.
				mspTileAwardList[i].Position	= new Vector2( 300.0f , (120.0f + (i*70)));		//表示させる位置
				mspTileAwardList[i].Color		= new Vector4( 1.0f, 1.0f, 1.0f, 1.0f );
				
				AddChild( mspTileAwardList[i] );																// 子要素に登録
				mDirectAwardList.Add(new DirectUIOffset());													// テキストの画像をDirectUIに登録
			}
			
			//アワードのグレースケールフィルター
			mspAwardFilter							= Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/07e_us.png");
			mspAwardFilter.Visible					= false;
			mspAwardFilter.Position					= new Vector2(140.0f, 91.0f);							//表示位置
			mspAwardFilter.Pivot					= new Vector2(312.0f, 192.0f);
			AddChild(mspAwardFilter);
		}

	}
}
