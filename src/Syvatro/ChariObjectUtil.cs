using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	public class ChariObjectUtil
	{
		public void initializeChariComponentGimmickFromXml(ref ChariComponent root, string xmlName, int n) { throw new NotImplementedException(); }
		public void initializeChariCoursePartsFromXml(ref ChariCourseParts parts, string fileFullPath) { throw new NotImplementedException(); }
		public ChariSkinTexture readChariSkinTextureFromXml(string fileName, int n) { throw new NotImplementedException(); }
	}
}
