/*
 * Keeps one shared set of images. Texture slot 0 holds the atlas sprite, slot 1 holds the frame
 * background, and a dictionary maps image names to their place in the atlas. Initialize loads
 * name.xml and name.png and must run before createImage or before the sprites are used. ResetImage
 * disposes both textures and empties the dictionary until Initialize runs again.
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
namespace Syvatro {
public class DojaImage {
	private static DojaImage		dojaImage;
	public SpriteBase		frameImg;
	public SpriteBase		sprite;
	public Dictionary<string,UnifiedTextureInfo >	dicTextureInfo;
	// メインテクスチャは0に、背面は1にしている
	Texture2D[]				mainTexture = new Texture2D[2];
	TextureInfo[]			mainTextureInfo = new TextureInfo[2];
	System.Random			rand=new System.Random();

	private DojaImage() {
	}

	/// <summary>
	/// Loads the file into slot n with edge clamping and returns a sprite whose quad matches the
	/// texture's pixel width and height.
	/// </summary>
	private SpriteBase SpriteFromFile(int n, string filename)
	{
		mainTexture[n] = new Texture2D(filename,false);
		mainTexture[n].SetWrap(TextureWrapMode.ClampToEdge);		// U/V共にClampToEdge
		mainTextureInfo[n] = new TextureInfo( mainTexture[n] );
		SpriteBase		sprite = new SpriteTile() {
			TextureInfo = mainTextureInfo[n]
		};
		sprite.Quad.S = new Vector2(mainTextureInfo[n].Texture.Width,
				mainTextureInfo[n].Texture.Height);

		sprite.Scale = new Vector2(1.0f,1.0f);
		sprite.BlendMode = BlendMode.Normal;

		return sprite;
	}
	public static void ResetImage() {
		if(dojaImage!=null) {
			for(int i=0;i<2;i++) {
				dojaImage.mainTexture[i].Dispose();
				dojaImage.mainTextureInfo[i].Dispose();
			}
			dojaImage.sprite=null;
			dojaImage.frameImg=null;
			dojaImage.dicTextureInfo.Clear();
		}
	}
	public static void Initialize(string filename) {
		if(dojaImage==null) {
			dojaImage = new DojaImage();
		}
		dojaImage.dicTextureInfo = UnifiedTexture.GetDictionaryTextureInfo(filename+".xml");
		dojaImage.sprite = dojaImage.SpriteFromFile( 0,filename+".png" );
		// The frame image is loaded from a fixed path, whatever filename is passed in.
		dojaImage.frameImg = dojaImage.SpriteFromFile( 1,"/Application/resources/img_PSMsize/classic_BG_01.png" );
	}
	public static UnifiedTextureInfo createImage(string filename){
		if(dojaImage==null) {
			dojaImage = new DojaImage();
		}

		// Throws KeyNotFoundException if the name is not in the atlas listing.
		return dojaImage.dicTextureInfo[filename];
	}
	public static SpriteBase GetSprite() {
		if(dojaImage == null) dojaImage=new DojaImage();
		return dojaImage.sprite;
	}
	public static SpriteBase GetFrame() {
		if(dojaImage == null) dojaImage=new DojaImage();
		return dojaImage.frameImg;
	}
}
}
