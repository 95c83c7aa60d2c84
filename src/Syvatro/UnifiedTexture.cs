/*
 * Reads an atlas listing in XML and turns each named entry into texture coordinates. The root/info
 * element gives the atlas size in pixels, and each texture element gives a pixel rectangle under a
 * filename key. The UVs are the rectangle's edges divided by the atlas size, while width and
 * height stay in pixels for screen sizing.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.HighLevel.GameEngine2D;
using System.Collections.Generic;
using System.Xml.Linq;
namespace Syvatro {
public class UnifiedTextureInfo {
	// テクスチャ上の座標
	public	float	u0,v0,u1,v1;
	// 幅と高さ
	public	int		w,h;
	
	/// <summary>
	/// w and h are truncated to whole pixels.
	/// </summary>
	public	UnifiedTextureInfo(float u0,float v0,float u1,float v1,float w,float h) {
		this.u0=u0;
		this.v0=v0;
		this.u1=u1;
		this.v1=v1;
		this.w=(int)w;
		this.h=(int)h;
	}
}
public class UnifiedTexture {
	public 	static Dictionary<string,UnifiedTextureInfo >  GetDictionaryTextureInfo(string xmlFilename) {
		Dictionary<string,UnifiedTextureInfo>	table;
		table = new Dictionary<string,UnifiedTextureInfo > ();
		try{
			XDocument xmldoc = XDocument.Load(xmlFilename);
			XElement root = xmldoc.Element("root");

			XElement size = root.Element("info");
			float	width=float.Parse(size.Attribute("w").Value);
			float	height=float.Parse(size.Attribute("h").Value);

			foreach (XElement texture in root.Descendants("texture")) {
				float 	x ,y ,w ,h ;
				x=float.Parse(texture.Attribute("x").Value);
				y=float.Parse(texture.Attribute("y").Value);
				w=float.Parse(texture.Attribute("w").Value);
				h=float.Parse(texture.Attribute("h").Value);

				// For example, a 1024x512 atlas with x=256, y=128, w=64, h=32 gives u from 0.25 to
				// 0.3125 and v from 0.25 to 0.3125. A repeated filename makes Add throw.
				table.Add(texture.Attribute("filename").Value, new UnifiedTextureInfo(x/width,y/height,(x+w)/width,(y+h)/height,w,h) );
			}
		} catch(Exception 			e) {
			// Any load or parse failure prints its message and ends the process with exit code 1.
			System.Console.Error.WriteLine( e.Message);
			System.Environment.Exit (1);
		}
		return table;
	}
}
}
