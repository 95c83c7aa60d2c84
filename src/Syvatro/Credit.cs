/*
 * Reads a credits text file into rows and scrolls them up the screen as text sprites, together
 * with four logo sprites. ChariCredit.init loads the logos and then calls initCreditPos, which
 * parses the file through Credit.initialize. That parser reaches back through
 * ChariCredit.getRoot() to set each logo's print offset, so a ChariCredit must be constructed and
 * its logos loaded before parsing. moveCreditPos is then called once per frame to advance the
 * shared scroll position, and setCreditPos moves every sprite to match it. Clear removes the
 * sprites, disposes the text textures and the font, and drops the parsed rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Memory;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro {
/// <summary>
/// One credit row: either a centered text, a left/right pair, or a blank row when all three strings
/// are empty.
/// </summary>
public class OneLine
{
	/// <summary>
	/// Row number after IMAGE lines have been expanded into blank rows, so it can differ from the
	/// file's line number.
	/// </summary>
	public int mIndex;
	public string mCenter = string.Empty;
	public string mLeft = string.Empty;
	public string mRight = string.Empty;

	// 改行付き。（空行）
	public OneLine(int index)
	{
		mIndex = index;
	}
	// 改行付き。
	public OneLine(int index, string center, string left, string right)
	{
		mIndex = index;
		mCenter = center;
		mLeft = left;
		mRight = right;
	}
}

public class Credit
{
    /// <summary>
    /// Row height in pixels; setFont also uses it as the font size.
    /// </summary>
    public static int sLineInterval = 24;
    public StreamReader mpMemStream = null;  // クレジットを読み込んで文字列

	public List<OneLine> mLine = null;

	public Credit()
	{
		mLine = new List<OneLine>();
	}

	/// <summary>
	/// Returns the number of rows added, which equals mLine.Count. Any IMAGE line needs getRoot()
	/// to have four entries in both mspList and mPrintOffset.
	/// </summary>
	public int initialize(string fileName)
	{
		mpMemStream = new StreamReader(fileName, System.Text.Encoding.GetEncoding( "utf-8" ));

		string textLine;
		string wstr;
		int index = 0;
        while ((textLine = mpMemStream.ReadLine()) != null)
        {
			wstr = textLine;

			// An IMAGE line never adds its own text line. Logo_Syvatro reserves no blank lines,
			// and an IMAGE line with none of the four names adds nothing.
			if(wstr.Contains ("IMAGE:"))
			{
				Vector2 pos;

				if(wstr.Contains("Logo_Syvatro"))
				{
					pos = ChariCredit.getRoot().mspList[0].Position;
					// The logo's Y offset is the scroll distance of the row it replaces, e.g.
					// index 10 gives -240, which lines it up with text row 10 in setCreditPos.
					pos.Y = -(index * sLineInterval);
					ChariCredit.getRoot().mPrintOffset[0] = new Vector2(pos.X, pos.Y);
				}

				if(wstr.Contains("Logo_Fenleren"))
				{
					pos = ChariCredit.getRoot().mspList[1].Position;
					pos.Y = -(index * sLineInterval);
					ChariCredit.getRoot().mPrintOffset[1] = new Vector2(pos.X, pos.Y - 60.0f);

					int texRawH = ChariCredit.getRoot().mspList[1].TextureInfo.Texture.Height;
					// Integer division reserves enough blank rows to cover the unscaled texture
					// height, e.g. a height of 50 gives (50 + 24) / 24 = 3 rows.
					int oLine = (texRawH + sLineInterval) / sLineInterval;
					for(int i = 0; i < oLine; i++)
						addLine(index++, string.Empty);
				}

				if(wstr.Contains("Logo_Jalnotor"))
				{
					pos = ChariCredit.getRoot().mspList[2].Position;
					pos.Y = -(index * sLineInterval);
					ChariCredit.getRoot().mPrintOffset[2] = new Vector2(pos.X, pos.Y - 60.0f);

					int texRawH = ChariCredit.getRoot().mspList[2].TextureInfo.Texture.Height;
					int oLine = (texRawH + sLineInterval) / sLineInterval;
					for(int i = 0; i < oLine; i++)
						addLine(index++, string.Empty);
				}

				if(wstr.Contains("Logo_Spicy"))
				{
					pos = ChariCredit.getRoot().mspList[3].Position;
					pos.Y = -(index * sLineInterval);
					ChariCredit.getRoot().mPrintOffset[3] = new Vector2(pos.X, pos.Y - 100.0f);

					int texRawH = ChariCredit.getRoot().mspList[3].TextureInfo.Texture.Height;
					int oLine = (texRawH + sLineInterval) / sLineInterval;
					for(int i = 0; i < oLine; i++)
						addLine(index++, string.Empty);
				}
			}
			else
			{
				addLine(index++, wstr);
			}
        }
		// The reader is closed and cleared once the whole file has been read.
		mpMemStream.Close();
		mpMemStream.Dispose();
		mpMemStream = null;

		return index;
	}

	/// <summary>
	/// A line containing ';' fills the left and right columns: "A;B" gives left "A" and right "B";
	/// text after a second ';' is dropped.
	/// </summary>
	private void addLine(int index, string wstr)
	{
		if(wstr == string.Empty)
		{
			mLine.Add(new OneLine(index));
		}
		else if(wstr.Contains (";"))
		{
			string[] duplets = wstr.Split(';');
			mLine.Add(new OneLine(index, string.Empty, duplets[0], duplets[1]));
		}
		else
		{
			mLine.Add(new OneLine(index, wstr, string.Empty, string.Empty));
		}
	}

	/// <summary>
	/// Returns the live list, so callers see later changes and Clear's removals.
	/// </summary>
	public List<OneLine> getLineList()
	{
		return mLine;
	}
}

/// <summary>
/// The constructor stores the newest instance in a static field, which Credit.initialize reads
/// through getRoot().
/// </summary>
public class ChariCredit
{
	/// <summary>
	/// Indexes mspList, mPrintOffset and the rows of setParams; count is 4.
	/// </summary>
	public enum layout_credit
	{
		titleLogo = 0,
		fenlerenLogo,
		jalnotorLogo,
		spicyLogo,

		count,
	};

	/// <summary>
	/// Column positions inside each 8-float row of setParams.
	/// </summary>
	const int GW = 0;
	const int GH = 1;
	const int PX = 2;
	const int PY = 3;
	const int OffsetX = 4;
	const int OffsetY = 5;
	const int scaleX = 6;
	const int scaleY = 7;
	const int paramMax = 8;

	/**
	 * クレジット位置関係
	 *
	 */
	private float mCreditPosInterval;
	private float mCreditPos;
	private float mCreditPosMin;
	private float mCreditPosMax;
	private float mCreditPosSpeed;
	private int mCreditIdxMin;
	private int mCreditIdxMax;
    public Node mdraw;
	public bool mEndingAfterGoal = false;

	private static ChariCredit sChariCredit;
    public static ChariCredit getRoot()
	{
		return sChariCredit;
	}

	public Credit mCredit = null;
	public Font mFont = null;
	public List<SpriteUV> mspList = new List<SpriteUV>();
	public List<SpriteTile> mspTileCList = new List<SpriteTile>();
	public List<SpriteTile> mspTileLList = new List<SpriteTile>();
	public List<SpriteTile> mspTileRList = new List<SpriteTile>();

	public List<Vector2> mPrintOffset = new List<Vector2>();
	/// <summary>
	/// Four rows of paramMax floats in layout_credit order; init reads row i at offset i * 8.
	/// </summary>
	private float[] setParams = {
		//	x	y		PosX, PosY, OfsX OfsY, SX,SY
		584.0f, 380.0f, 188.0f, 0.0f,  0.0f, 0.0f, 1.0f ,1.0f,	// title
		165.0f,  50.0f, 375.0f, 0.0f,  0.0f, 0.0f, 2.0f, 2.0f,	// mgslogo
		480.0f,  92.0f, 240.0f, 0.0f,  0.0f, 0.0f, 1.0f, 1.0f,	// jalnotorlogo
		189.0f,  72.0f, 391.0f, 0.0f,  0.0f, 0.0f, 2.0f, 2.0f,	// spicylogo
	};

	public ChariCredit()
	{
		sChariCredit = this;
	}

    /// <summary>
    /// The four logos are added in layout_credit order, because the enum values are used as list
    /// indices everywhere else.
    /// </summary>
    public void init(Node drawObject, bool flag = false)
	{
		mspList.Add( Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/credit_title_us.png"));
		mspList.Add( Sample.Support.SpriteUVFromFile("/Application/resources/img/credit_fenleren_logo.png"));
		mspList.Add( Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/credit_lirened_logo.png"));
		mspList.Add( Sample.Support.SpriteUVFromFile("/Application/resources/img/credit_spicy_logo.png"));

		for(int i = 0; i < (int)layout_credit.count; i++)
		{
			int index = i * paramMax;

			mspList[i].Visible = true;
			mspList[i].Position = new Vector2(setParams[index + PX], setParams[index + PY]);
			// The pivot is half of the GW/GH pair, e.g. 584 x 380 gives (292, 190).
			mspList[i].Pivot = new Vector2(setParams[index + GW] / 2.0f, setParams[index + GH] / 2.0f);
			mspList[i].Scale = new Vector2(setParams[index + scaleX], setParams[index + scaleY]);
			mspList[i].Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);

			// Starts at zero and is replaced when the credits file has a matching IMAGE line.
			mPrintOffset.Add(Vector2.Zero);

			drawObject.AddChild(mspList[i]);
		}

		initCreditPos(drawObject, flag);
	}

	/// <summary>
	/// Creates a new Credit and reparses the file on every call, replacing mCredit.
	/// </summary>
	public int getCreditLineNum()
	{
		mCredit = new Credit();

		return mCredit.initialize("/Application/resources/credit/credit_us.txt");
	}

	public void initCreditPos(Node drawObject, bool flag = false)
	{
		mEndingAfterGoal = flag;

		mCreditIdxMin = 0;
		// An empty file gives -1, so no row index passes the range check in setCreditPos.
		mCreditIdxMax = getCreditLineNum() - 1;

		mCreditPosInterval = Credit.sLineInterval;
		mCreditPos = -400.0f;					//クレジットの初期位置(描画範囲外に初期化)
        mCreditPosMin = -272.0f - 0;          //クレジットスクロール開始地点
		// With 50 rows this is 272 + 50 * 24 = 1472; the value is overwritten further down.
		mCreditPosMax = 272.0f + (mCreditIdxMax + 1) * mCreditPosInterval;	//当たり判定に使うクレジット最終地点

		List<OneLine> lines = mCredit.getLineList();
		// Each row adds exactly one sprite to each of the three tile lists, so index j in all
		// three lists refers to row j.
		foreach (OneLine line in lines)
		{
			setFont(0, line.mCenter);	// センター描画
			setFont(1, line.mLeft);
			setFont(2, line.mRight);
		}

		int listCnt = mspTileCList.Count;
		for(int j = 0; j < listCnt; j++)
		{
			mspTileCList[j].Visible = true;
			// The center column is centered on x = 480; the left column ends at 470 and the right
			// column starts at 490.
			float font_width = mspTileCList[j].TextureInfo.Texture.Width / 2;
			// Each later row is placed 24 pixels lower, so row j reaches a given Y once mCreditPos
			// has grown by 24 * j.
			mspTileCList[j].Position = new Vector2(480.0f - font_width, mCreditPos - Credit.sLineInterval * j);
			drawObject.AddChild(mspTileCList[j]);

			mspTileLList[j].Visible = true;
			float fontl_width = mspTileLList[j].TextureInfo.Texture.Width;
			mspTileLList[j].Position = new Vector2(470.0f - fontl_width, mCreditPos - Credit.sLineInterval * j);
			drawObject.AddChild(mspTileLList[j]);

			mspTileRList[j].Visible = true;
			mspTileRList[j].Position = new Vector2(490.0f, mCreditPos - Credit.sLineInterval * j);
			drawObject.AddChild(mspTileRList[j]);
		}

		float spicyY = mCreditPosMax;
		if(mspList[(int)layout_credit.spicyLogo] != null)
		{
			Vector2 pos = mspList[(int)layout_credit.spicyLogo].Position;
			// The end point of the speed calculation is the negated logo Y plus half the texture
			// height.
			spicyY = - pos.Y + mspList[(int)layout_credit.spicyLogo].TextureInfo.Texture.Height / 2;
		}

		// The loop limit is 544 plus the total row height, or 272 plus that height after the goal;
		// e.g. 50 rows give 1744 or 1472.
		if(!mEndingAfterGoal)
			mCreditPosMax = 544.0f + (mCreditIdxMax + 1) * mCreditPosInterval;		//終了タイミングを調整
		else
			mCreditPosMax = 272.0f + (mCreditIdxMax + 1) * mCreditPosInterval;		//終了タイミングを調整


		//ClearGoalのラスト部分が終わる40秒くらいにスタッフロールがほぼ終わるように調整する
		//size = 1200.6432f
		//time = 40 * 60 + 35
		mCreditPosSpeed = (spicyY - mCreditPosMin) / 67010.72f;
	}

	/// <summary>
	/// Lists are emptied from the end so RemoveAt never shifts an index that is still to be
	/// visited.
	/// </summary>
	public void Clear(Node drawObject)
	{
		int cnt = mspList.Count;

		for(int i = cnt-1; i >= 0; i--)
		{
			mspList[i].Visible = false;
			drawObject.RemoveChild(mspList[i], true);
			mspList.RemoveAt(i);

			mPrintOffset.RemoveAt(i);
		}

		cnt = mspTileCList.Count;
		// Each text tile owns the texture setFont drew it into; the blank tiles share the cached
		// blank.png, which stays.
		TextureInfo blank = GraphicsManager.sTextureInfoCache["/Application/resources/img_PSMsize/blank.png"];

		for(int i = cnt-1; i >= 0; i--)
		{
			mspTileCList[i].Visible = false;
			drawObject.RemoveChild(mspTileCList[i], true);
			if(mspTileCList[i].TextureInfo != blank) mspTileCList[i].TextureInfo.Dispose();
			mspTileCList.RemoveAt(i);

			mspTileLList[i].Visible = false;
			drawObject.RemoveChild(mspTileLList[i], true);
			if(mspTileLList[i].TextureInfo != blank) mspTileLList[i].TextureInfo.Dispose();
			mspTileLList.RemoveAt(i);

			mspTileRList[i].Visible = false;
			drawObject.RemoveChild(mspTileRList[i], true);
			if(mspTileRList[i].TextureInfo != blank) mspTileRList[i].TextureInfo.Dispose();
			mspTileRList.RemoveAt(i);
		}
		// The next setFont call creates a new font.
		mFont.Dispose();
		mFont = null;

		List<OneLine> lines = mCredit.mLine;
		cnt = lines.Count;

		for(int i = cnt-1; i >= 0; i--)
			lines.RemoveAt(i);

		// mCredit must be rebuilt, for example through initCreditPos, before setCreditPos or Clear
		// runs again.
		mCredit.mLine = null;
		mCredit = null;
	}

    /// <summary>
    /// Logos and text rows move by the same amount: with mCreditPos 100, a logo offset of -240 and
    /// text row 10 both land at Y = -140 (before any extra logo shift).
    /// </summary>
    private void setCreditPos()
    {
		int i = 0;
		for(i = 0; i < (int)layout_credit.count; i++)
		{
			mspList[i].Position = new Vector2(mPrintOffset[i].X, mCreditPos + mPrintOffset[i].Y);
		}

		int ln = (int)(mCreditPos / mCreditPosInterval);
		List<OneLine> lines = mCredit.getLineList();
		for(int p = 0; p < 17; p++)
		{
			string left;
			string center;
			string right;

			int f;			//書く行の表示位置を調整
			f = (ln) + p - 8;

			if (f < mCreditIdxMin || f > mCreditIdxMax)
			{
				right = left = center = string.Empty;
			}
			else
			{
				OneLine line = lines[f];
				center = line.mCenter;
				left = line.mLeft;
				right = line.mRight;
			}
		}

		for(i = 0; i < mspTileCList.Count; i++)
		{
			Vector2 pos = mspTileCList[i].Position;
			mspTileCList[i].Position = new Vector2(pos.X, mCreditPos - Credit.sLineInterval * i);
			mspTileCList[i].Visible = false;
			// A tile is shown only while its Y is between -30 and 544, e.g. row 20 at mCreditPos
			// 300 sits at -180 and is hidden.
			if( -30.0f <= mspTileCList[i].Position.Y && mspTileCList[i].Position.Y <= 544.0f)
				mspTileCList[i].Visible = true;

			pos = mspTileLList[i].Position;
			mspTileLList[i].Position = new Vector2(pos.X, mCreditPos - Credit.sLineInterval * i);
			mspTileLList[i].Visible = false;
			if( -30.0f <= mspTileLList[i].Position.Y && mspTileLList[i].Position.Y <= 544.0f)
				mspTileLList[i].Visible = true;

			pos = mspTileRList[i].Position;
			mspTileRList[i].Position = new Vector2(pos.X, mCreditPos - Credit.sLineInterval * i);
			mspTileRList[i].Visible = false;
			if( -30.0f <= mspTileRList[i].Position.Y && mspTileRList[i].Position.Y <= 544.0f)
				mspTileRList[i].Visible = true;
		}
    }

	/// <summary>
	/// multiply scales the per-frame step. Once the maximum is reached it returns true. Outside the
	/// after-goal mode it also jumps back to mCreditPosMin, so the next calls scroll again and
	/// return false; in the after-goal mode every further call returns true.
	/// </summary>
	public bool moveCreditPos(float multiply)
	{
		// return endFlag
		bool end = false;
		if(mCreditPos <mCreditPosMax)
		{
			mCreditPos += mCreditPosSpeed * multiply;
		}
		else
		{
			if(!mEndingAfterGoal)
			{
				mCreditPos = mCreditPosMin;
			}
			end = true;
		}

		// クレジット位置設定
		setCreditPos();

		return end;
	}

    /// <summary>
    /// Adds one sprite to the list chosen by type (0 center, 1 left, 2 right); any other type adds
    /// nothing. The font is created on first use, bold at the row height.
    /// </summary>
    private void setFont(int type, string text)
    {
		if(mFont == null)
			mFont = new Font(FontAlias.System, Credit.sLineInterval, FontStyle.Bold);

		Texture2D texture = null;
		if(text != string.Empty)
			texture = Sample.Support.createTexture(text, mFont, 0xffffffff);

		Sce.PlayStation.HighLevel.GameEngine2D.Base.TextureInfo ftexi = null;
		if(texture != null)
			ftexi = new Sce.PlayStation.HighLevel.GameEngine2D.Base.TextureInfo(texture, new Vector2i(1, 1));			// 念のため

		if(ftexi != null)
		{
			SpriteTile fontSprite = new SpriteTile()
			{
				TextureInfo = ftexi,
			};
			// The quad is set to the texture's pixel size, so the text is drawn at 1:1 with scale
			// 1.
			fontSprite.Quad.S = new Vector2(texture.Width, texture.Height);
			fontSprite.Scale = new Vector2(1.0f);
			fontSprite.BlendMode = BlendMode.Normal;

			if(type == 0)
				mspTileCList.Add(fontSprite);
			else if(type == 1)
				mspTileLList.Add(fontSprite);
			else if(type == 2)
				mspTileRList.Add(fontSprite);
		}
		else
		{
			// Empty text still adds a blank sprite so the three lists stay the same length.
			if(type == 0)
				mspTileCList.Add(Sample.Support.SpriteFromFile("/Application/resources/img_PSMsize/blank.png"));		// ないとエラー
			else if(type == 1)
				mspTileLList.Add(Sample.Support.SpriteFromFile("/Application/resources/img_PSMsize/blank.png"));		// ないとエラー
			else if(type == 2)
				mspTileRList.Add(Sample.Support.SpriteFromFile("/Application/resources/img_PSMsize/blank.png"));		// ないとエラー
		}
    }
}
}
