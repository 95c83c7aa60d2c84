/*
 * Gives the games a drawing interface on a 480-unit-wide game grid, doubled onto the 960x544
 * screen. Image and rectangle calls queue textured quads from the atlas, while text is drawn into
 * a 512x512 CPU image that is uploaded as a texture. Each frame is built between lockG, which
 * empties the queue, and unlockG, which adds the soft-key labels, uploads the text and turns
 * drawing on. Render runs through the node's ad hoc draw and draws the queued quads, the frame
 * image and the text overlay, in that order. All callers share one instance from getGraphics.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using System.Collections.Generic;
using Math = Sce.PlayStation.HighLevel.GameEngine2D.Base.Math;
namespace Syvatro {
public class DojaGraphics : Node {
	/**** Doja API ****/
	// 記述用クラス ImagePosition RectDim こちらで用意したクラス
	//  きれいにしたらもっと良くなる

	// 色定義
	// 以下は色名で扱える
	public const int BLACK        =   0;	// 0 0 0
	/// <summary>
	/// Ids 0 to 22 index both COLOR_FILENAME and TextColor, so a new name needs an entry at the
	/// same position in each 23-entry array.
	/// </summary>
	public const int BLUE         =   1;	
	public const int GREEN        =   2;
	public const int CYAN         =   3;
	public const int RED          =   4;
	public const int PURPLE       =   5;
	public const int YELLOW       =   6;
	public const int WHITE        =   7;
	public const int GRAY235      =   8;
	public const int GRAY         =   9;
	public const int GRAY200      =  10;
	public const int NAVY         =  11;
	public const int RED10        =  12;
	public const int BLACK_ALPHA  =  13;
	public const int GRAY205      =  14;
	public const int GRAY210      =  15;
	public const int GRAY215      =  16;
	public const int GRAY220      =  17;
	public const int GRAY225      =  18;
	public const int GRAY230      =  19;
	public const int GRAY240      =  20;
	public const int GRAY245      =  21;
	public const int GRAY250      =  22;

	/// <summary>
	/// setFont takes these: SIZE_TINY selects the 24-pixel font, and any other value selects the
	/// 32-pixel one.
	/// </summary>
	public const int SIZE_TINY	= 0;
	public const int SIZE_SMALL	= 1;

	// ペイントとテキストの周りの枠以外の描写で使うOpenGL
	// ペイントとテキストの描写には、PSM固有の機能
	Vector4[]			textVert =
	{
		new Vector4(240,536,       0,0),
		new Vector4(240, 56,       0,15f/16f),
		new Vector4(752,536,       1,0),
		new Vector4(752, 56,       1,15f/16f),
		new Vector4(240, 49,       0,15f/16f),
		new Vector4(240, 17,       0,1),
		new Vector4(752, 49,       1,15f/16f),
		new Vector4(752, 17,       1,1)
	};

	// 見た目上の画面サイズ(調整用)
	Vector4[]			frameVert =
	{
		new Vector4(0,544,         0,0),
		new Vector4(0,0,           0,1),
		new Vector4(960,544,       1,0),
		new Vector4(960,0,         1,1)
	};
	/// <summary>
	/// One queued quad. Render reads only Vertices, each an x, y screen position plus a u, v
	/// texture coordinate, in the order top-left, bottom-left, top-right, bottom-right.
	/// </summary>
	private class RenderItem{
		public Vector2 Position;
		public Vector4[] Vertices;
	}
	//Global Variables
	private Vector2			pos = new Vector2(	0.0f,0.0f);

	//リファレンス実装対応用
	string[] COLOR_FILENAME ={
		"black.png",    "blue.png",   "green.png",     "cyan.png",   "red.png", 
		"purple.png",   "yellow.png", "white.png",     "gray235.png","gray128.png",  
		"gray200.png",  "navy.png",   "red10.png",     "black_alpha.png",
		"gray205.png", "gray210.png",  "gray215.png",  "gray220.png", "gray225.png", 
		"gray230.png", "gray240.png",  "gray245.png",  "gray250.png" };
	// 今の色
	int	thisColor = 0;
	/// <summary>
	/// One text colour per named colour id; grey and RGB values fall through to the other
	/// branches in drawStringRealPos. RED10 and BLACK_ALPHA are their colour at partial alpha.
	/// </summary>
	ImageColor[] TextColor =
	{
		new ImageColor(  0,  0,  0,255),
		new ImageColor(  0,  0,255,255),
		new ImageColor(  0,255,  0,255),
		new ImageColor(  0,255,255,255),
		new ImageColor(255,  0,  0,255),
		new ImageColor(255,  0,255,255),
		new ImageColor(255,255,  0,255),
		new ImageColor(255,255,255,255),
		new ImageColor(235,235,235,255),
		new ImageColor(128,128,128,255),
		new ImageColor(200,200,200,255),
		new ImageColor(  0,  0,128,255),
		new ImageColor(255,  0,  0, 26),
		new ImageColor(  0,  0,  0,128),
		new ImageColor(205,205,205,255),
		new ImageColor(210,210,210,255),
		new ImageColor(215,215,215,255),
		new ImageColor(220,220,220,255),
		new ImageColor(225,225,225,255),
		new ImageColor(230,230,230,255),
		new ImageColor(240,240,240,255),
		new ImageColor(245,245,245,255),
		new ImageColor(250,250,250,255)
	};

	/// <summary>
	/// Nesting depth of lockG calls. Only the call that takes it from 0 to 1 starts a frame, and
	/// only the unlockG that brings it to 0 or below ends one.
	/// </summary>
	int					lockCount=0;
	//テキスト関連
	Image				textBuffer;
	/// <summary>
	/// GPU copy of textBuffer, refreshed only in unlockG and only when text was drawn.
	/// </summary>
	Texture2D			textTexture;
	TextureInfo			textInfo;

	/// <summary>
	/// A fully transparent colour and a whole-buffer rectangle, used together to wipe textBuffer.
	/// </summary>
	ImageColor			CLR_COLOR;
	ImageRect			CLR_RECT;
	Font				fontTiny;
	Font				fontSmall;
	int					fontType;

	private	static DojaGraphics				dGraphics;
	/// <summary>
	/// Set once anything is written to textBuffer. It gates the upload, the text overlay in Render
	/// and the wipe in the next lockG.
	/// </summary>
	private bool drawTextFlag=false;
	/// <summary>
	/// False while a frame is being built or after noDraw, so Render never draws a half-filled
	/// queue.
	/// </summary>
	private bool drawOkayFlag=false;
	private List<RenderItem>		imageInfo;
	private Vector4		WhiteColor;
	/// <summary>
	/// Labels for the left (0) and right (1) soft keys. They are redrawn at every unlockG until
	/// changed, and empty strings draw nothing.
	/// </summary>
	string[]			softkey = new string[2];

	private DojaGraphics() {
		AdHocDraw += Render;
	}
	/// <summary>
	/// Creates the single instance on the first call, with a 512x512 text buffer and texture and 24
	/// and 32 pixel system fonts; later calls return that same instance.
	/// </summary>
	public static DojaGraphics getGraphics() {
		if(dGraphics==null) {
			dGraphics = new DojaGraphics();
			dGraphics.imageInfo = new List<RenderItem>();
			dGraphics.WhiteColor = Colors.White;
			dGraphics.CLR_COLOR = new ImageColor (0, 0, 0, 0);
			dGraphics.CLR_RECT = new ImageRect(0, 0, 512, 512);
			dGraphics.textBuffer = new Image (ImageMode.Rgba, new ImageSize (512, 512), dGraphics.CLR_COLOR);
			dGraphics.textTexture = new Texture2D(512, 512, false, PixelFormat.Rgba);
			dGraphics.textInfo = new TextureInfo(dGraphics.textTexture);
			dGraphics.fontTiny =new Font(FontAlias.System,24,FontStyle.Regular);
			dGraphics.fontSmall=new Font(FontAlias.System,32,FontStyle.Regular);
			dGraphics.fontType=SIZE_TINY;
			dGraphics.softkey[0] = dGraphics.softkey[1] = "";
		}
		return dGraphics;
	}
	public void lockG() {
		lockCount++;
		if(lockCount==1) {
			// 1回目ならリストをクリアして、描写を受け付けない状態にする
			imageInfo.Clear();
			drawOkayFlag = false;
			// Wipes the text buffer only when something was written to it. The old texture is not
			// shown meanwhile, because drawTextFlag is now false.
			if(drawTextFlag) {
				textBuffer.DrawRectangle(CLR_COLOR, CLR_RECT);
				drawTextFlag=false;
			}
		}
	}
	public void noDraw() {
		drawOkayFlag = false;
	}

	/// <summary>
	/// forceFlag sets the depth to 1, so this one call closes the frame however deeply the locks
	/// were nested.
	/// </summary>
	public void unlockG(bool forceFlag) {
		if(forceFlag) {
			lockCount = 1;
		}
		lockCount--;
		if(lockCount<=0) {
			int		softkeypos;

			if(softkey[0].Length>0) {
				drawTextFlag=true;
				// Centres the label in the first 140 buffer pixels: a 60-pixel label starts at
				// (140-60)/2 = 40.
				softkeypos=(140 - fontTiny.GetTextWidth( softkey[0] )) / 2;
				textBuffer.DrawText(softkey[0], TextColor[WHITE], fontTiny, new ImagePosition(softkeypos, 488));
			}
			if(softkey[1].Length>0) {
				drawTextFlag=true;
				// The same centring, applied to pixels 340 to 480.
				softkeypos=340+(140 - fontTiny.GetTextWidth( softkey[1] )) / 2;
				textBuffer.DrawText(softkey[1], TextColor[WHITE], fontTiny, new ImagePosition(softkeypos, 488));
			}
			if(drawTextFlag) {
				// Uploads the whole buffer, including any labels just drawn, to the text texture.
				textTexture.SetPixels(0, textBuffer.ToBuffer());
			}

			drawOkayFlag = true;
		}
	}
	/// <summary>
	/// Id 0 is the left key and 1 the right; any other id throws because softkey has two slots. The
	/// label appears from the next unlockG.
	/// </summary>
	public void setSoftKey(int id,string keyMsg) {
		softkey[id] = keyMsg;
	}
	/// <summary>
	/// Draws the queued quads with the atlas sprite's texture and shader, then the frame image
	/// across the full screen, then the text strips with the frame sprite's shader.
	/// </summary>
	public void Render() {
		if(!drawOkayFlag) return;
		// An empty queue also skips the frame and the text.
		if(imageInfo.Count<=0) return;
		SpriteBase				spr;

		spr=DojaImage.GetSprite();
		Director.Instance.GL.SetBlendMode(BlendMode.Normal);
		spr.Shader.SetColor( ref spr.Color );
		spr.Shader.SetUVTransform(ref Math.UV_TransformIdentity );

		Director.Instance.SpriteRenderer.BeginSprites(spr.TextureInfo, spr.Shader, imageInfo.Count );
		for(int i=0;i<imageInfo.Count;i++){
			RenderItem item = imageInfo[i];
			Director.Instance.SpriteRenderer.FlipU = false;
			Director.Instance.SpriteRenderer.FlipV = false;
			Director.Instance.SpriteRenderer.AddSprite( item.Vertices[0], item.Vertices[1], item.Vertices[2], item.Vertices[3]);
		}
		Director.Instance.SpriteRenderer.EndSprites();
		//
		// 元に戻す
		spr=DojaImage.GetFrame();
		Director.Instance.GL.SetBlendMode(BlendMode.Normal);
		spr.Shader.SetColor( ref spr.Color );
		spr.Shader.SetUVTransform(ref Math.UV_TransformIdentity );

		// 見た目上の画面サイズ
		Director.Instance.SpriteRenderer.BeginSprites(spr.TextureInfo, spr.Shader, 4);
		Director.Instance.SpriteRenderer.FlipU = false;
		Director.Instance.SpriteRenderer.FlipV = false;
		// Drawn after the queued quads, so it covers them wherever its pixels are opaque.
		Director.Instance.SpriteRenderer.AddSprite(frameVert[0], frameVert[1], frameVert[2], frameVert[3]);
		Director.Instance.SpriteRenderer.EndSprites();

		if(drawTextFlag) {
			Director.Instance.SpriteRenderer.BeginSprites(textInfo, spr.Shader, 2);
			Director.Instance.SpriteRenderer.FlipU = false;
			Director.Instance.SpriteRenderer.FlipV = false;
			// The text texture is drawn 1:1 across x 240 to 752 in two strips. Buffer rows 0 to
			// 480 (v up to 15/16) fill screen y 536 down to 56. Rows 480 to 512, which hold the
			// soft keys drawn at row 488, go to y 49 down to 17.
			Director.Instance.SpriteRenderer.AddSprite(textVert[0], textVert[1], textVert[2], textVert[3]);
			Director.Instance.SpriteRenderer.AddSprite(textVert[4], textVert[5], textVert[6], textVert[7]);
			Director.Instance.SpriteRenderer.EndSprites();
		}
	}

	/// <summary>
	/// Queues the whole atlas image with its top-left at game position (x, y); for example, x=10,
	/// y=20 gives screen (260, 496). The quad is uInfo.w by uInfo.h screen pixels.
	/// </summary>
	public void drawImage(UnifiedTextureInfo uInfo, int x, int y){
		// 画像の出力
		pos.X = 240+x*2;
		pos.Y = 536-y*2;
		// 削除対象チェックを行う
		// そもそも以下のチェックは画面が横スクロールしないことを前提としている
		if( (x+uInfo.w)<0 )	return;
		if( x>=480 )		return;
		
		Vector4[]	vertex = {
			new	Vector4(pos.X			, pos.Y, uInfo.u0, uInfo.v0 ),
			new Vector4(pos.X			, pos.Y-uInfo.h,  uInfo.u0, uInfo.v1),
			new Vector4(pos.X+uInfo.w	, pos.Y,  uInfo.u1, uInfo.v0),
			new Vector4(pos.X+uInfo.w	, pos.Y-uInfo.h,  uInfo.u1, uInfo.v1)
		};
		RenderItem item = new RenderItem{
			Position = pos,
			Vertices = vertex
		};
		imageInfo.Add( item );
	}
	/// <summary>
	/// Queues a sw by sh part of the image starting at sx, sy, all in game units that are doubled
	/// to atlas pixels.
	/// </summary>
	public void drawImage(UnifiedTextureInfo uInfo, int x, int y, int sx, int sy, int sw, int sh){
		// 画像の出力
		pos.X = 240+x*2;
		pos.Y = 536-y*2;
		// 削除対象チェックを行う
		// そもそも以下のチェックは画面が横スクロールしないことを前提としている
		if( (x+uInfo.w)<0 )	return;
		if( x>=480 )		return;

		float			u0=uInfo.u0;
		float			u1=uInfo.u1;
		float			v0=uInfo.v0;
		float			v1=uInfo.v1;
		float			chW=sw*2;
		float			chH=sh*2;
		
		// For example, u0=0, u1=0.5, w=200, sx=10 and sw=50 give u0 = 0.5*20/200 = 0.05 and u1 =
		// 0.05 + 0.5*100/200 = 0.3, drawn 100 pixels wide.
		u0+=((u1-u0)*sx*2)/uInfo.w;
		v0+=((v1-v0)*sy*2)/uInfo.h;
		u1 =u0+((uInfo.u1-uInfo.u0)*sw*2)/uInfo.w;
		v1 =v0+((uInfo.v1-uInfo.v0)*sh*2)/uInfo.h;

		Vector4[]	vertex = {
			new	Vector4(pos.X		, pos.Y, u0, v0),
			new Vector4(pos.X		, pos.Y-chH,  u0, v1),
			new Vector4(pos.X+chW	, pos.Y,  u1, v0),
			new Vector4(pos.X+chW	, pos.Y-chH,  u1,v1)
		};
		RenderItem item = new RenderItem{
			Position = pos,
			Vertices = vertex
		};
		imageInfo.Add( item );
	}
	/// <summary>
	/// Erases a rectangle, given in game units, of the text buffer to transparent. The change
	/// reaches the screen only at the next upload in unlockG, which needs drawTextFlag set.
	/// </summary>
	public void clearTextBox(int x, int y, int w, int h){
		textBuffer.DrawRectangle(CLR_COLOR, new ImageRect( x*2,y*2, w*2, h*2));
	}
	/// <summary>
	/// Draws an outline as four one-unit fills: left, top, right and bottom, with the right and
	/// bottom placed at x+w-1 and y+h-1.
	/// </summary>
	public void drawRect(int x,int y,int w,int h){
		fillRect(x,y,1,h);
		fillRect(x,y,w,1);
		fillRect(x+w-1,y,1,h);
		fillRect(x,y+h-1,w,1);
	}
	/// <summary>
	/// Stretches the current colour's atlas image over a w by h game-unit rectangle.
	/// </summary>
	public void fillRect(int x,int y,int w,int h){
		// imageで塗りつぶし矩形
		pos.X = 240+x*2;
		pos.Y = 536-y*2;
		UnifiedTextureInfo	info;

		if(thisColor<COLOR_FILENAME.Length) {
			info = DojaImage.createImage(COLOR_FILENAME[thisColor]);
		} else {
			// Gray ids from getColorOfGray are 256+r, so gray level 100 is id 356 and looks up
			// gray100.png. The lookup throws if the atlas has no entry with that name.
			info = DojaImage.createImage("gray"+(thisColor%256)+".png");
		}
		// Pulls the UVs 0.01 inward on every side, so the stretched quad samples only inside the
		// colour image.
		float	clx=0.01f;
		float	cly=0.01f;
		Vector4[]	vertex = {
			new	Vector4(pos.X		,pos.Y	,info.u0+clx,info.v0+cly ),
			new Vector4(pos.X		,pos.Y-(h*2),info.u0+clx,info.v1-cly),
			new Vector4(pos.X+(w*2)	,pos.Y	,info.u1-clx,info.v0+cly),
			new Vector4(pos.X+(w*2)	,pos.Y-(h*2),info.u1-clx,info.v1-cly)
		};
		RenderItem item = new RenderItem{
			Position = pos,
			Vertices = vertex
		};
		imageInfo.Add( item );
	}
	/// <summary>
	/// Named ids are used as colours unchanged.
	/// </summary>
	public int getColorOfName(int colorId){
		return colorId;
	}
	/// <summary>
	/// Encodes a gray as 256 plus r; g and b are ignored.
	/// </summary>
	public int getColorOfGray(int r,int g,int b){
		return 256+r;
	}
	/// <summary>
	/// Adds 0x1000000 so every RGB value sits above the gray ids: 255, 128, 0 gives 0x1FF8000.
	/// </summary>
	public int getColorOfRGB(int r,int g,int b){
		return 0x1000000+(r<<16)+(g<<8)+b;
	}
	public void setColor(int color) {
		thisColor=color;
	}
	/// <summary>
	/// Doubles game coordinates to text-buffer pixels, with y marking the bottom of the text.
	/// </summary>
	public void drawString(string text,int x,int y) {
		drawStringRealPos(text, x*2, y*2);
	}
	/// <summary>
	/// Like drawString, but one buffer pixel further right and down.
	/// </summary>
	public void drawStringS(string text,int x,int y) {
		drawStringRealPos(text, x*2+1, y*2+1);
	}
	/// <summary>
	/// Named ids take their TextColor, RGB ids unpack their three bytes, and any other value is
	/// read as a gray id whose low byte is the level, so 356 gives gray 100. Any exception while
	/// drawing is swallowed, and the text is then simply missing.
	/// </summary>
	private void drawStringRealPos(string text,int x,int y) {
		try {
			ImageColor col;
			if( thisColor < TextColor.Length ) {
				col=TextColor[thisColor];
			} else if( thisColor >= 0x1000000) {
				col=new ImageColor((thisColor>>16)&0xff,(thisColor>>8)&0xff,(thisColor>>0)&0xff,255);
			} else {
				col=new ImageColor((thisColor>>0)&0xff,(thisColor>>0)&0xff,(thisColor>>0)&0xff,255);
			}
			if(fontType == SIZE_TINY){
				// Subtracts the font's pixel size so the text sits just above y.
				textBuffer.DrawText(text, col, fontTiny, new ImagePosition(x, y-24));
			} else {
				textBuffer.DrawText(text, col, fontSmall, new ImagePosition(x, y-32));
			}
			drawTextFlag=true;
		} catch(Exception){
		}
	}
	public int stringWidth(string text) {
		if(fontType == SIZE_TINY){
			// Halves the pixel width to convert it to game units.
			return fontTiny.GetTextWidth( text )/2;
		} else {
			return fontSmall.GetTextWidth( text )/2;
		}
	}
	public void setFont(int fontSize) {
		fontType=fontSize;
	}
	public int getAscent() {
		if(fontType == SIZE_TINY) {
			// Returns 12 for tiny or 16 for small, as the ascent in game
			// units.
			return 12;
		} else {
			return 16;
		}
	}
}
}
