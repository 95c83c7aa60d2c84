/*
 * readObjects streams the XML and keeps a stack of open data nodes for the object being read. An
 * element at depth 2 starts a new object with an empty root node. Deeper elements become typed
 * data nodes, each attached to its parent and pushed. Text goes to the node on top of the stack,
 * and end elements pop it. Once the stack is back to the root, build turns the gathered data into
 * a ChariObject. The three public methods differ only in what they do with the built list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

using DT = Syvatro.ChariDataBase.CHARI_DATA_TYPE_ENUM;
using OT = Syvatro.ChariObject.CHARI_OBJECT_TYPE_ENUM;

namespace Syvatro
{
	/// <summary>
	/// Reads course files (stages, Grand Prix parts and skins) with ChariXmlReader. A file is one
	/// root element whose children are course objects named by their type string (for example
	/// CHARI_OBJECT_TYPE_FLOOR); inside an object, elements named by data type hold its values:
	/// SIDE, TOP, TEXTURE ... as integers, POSZ as a float, FLOATn as n comma-separated floats,
	/// FLOATnARRAY as a list of FLOATn, STRING as text, and SIDE_SKIN, TOP_SKIN and
	/// BILLBOARD_TEXTURE as lists of STRING. Each object gets the floats of its first float array
	/// (or single FLOATn) through its own setter; the falling, frail, moving and sine-moving blocks
	/// keep that array inside their data record (BLOCK, MOVING_BLOCK, SIN_MOVING_BLOCK).
	/// </summary>
	public class ChariObjectUtil
	{
		/// <summary>
		/// Objects are added in the order they appear in the file.
		/// </summary>
		public void initializeChariComponentGimmickFromXml(ref ChariComponent root, string xmlName, int n)
		{
			// Added at once: the texture loader reads the skin and course definition right away.
			foreach (ChariObject obj in readObjects(xmlName, null)) {
				root.addChild(obj, true);
			}
		}

		public void initializeChariCoursePartsFromXml(ref ChariCourseParts parts, string fileFullPath)
		{
			// Course-parts entries are taken up by build and do not appear in this list.
			foreach (ChariObject obj in readObjects(fileFullPath, parts)) {
				parts.addCoursePartsObject(obj);
			}
		}

		/// <summary>
		/// The first skin texture in the file wins. Any other objects are built and dropped, and
		/// null is returned when there is none.
		/// </summary>
		public ChariSkinTexture readChariSkinTextureFromXml(string fileName, int n)
		{
			foreach (ChariObject obj in readObjects(fileName, null)) {
				if (obj is ChariSkinTexture) return (ChariSkinTexture)obj;
			}
			return null;
		}

		List<ChariObject> readObjects(string fileName, ChariCourseParts parts)
		{
			List<ChariObject> list = new List<ChariObject>();
			List<ChariDataBase> open = new List<ChariDataBase>();
			// Holds the type of the last object started, used when that object closes.
			OT type = OT.CHARI_OBJECT_TYPE_NONE;
			ChariXmlReader reader = new ChariXmlReader();
			reader.Xml(fileName);
			while (reader.read()) {
				int depth = (int)reader.getElementDepth();
				switch ((ChariXmlReader.XmlNodeType)reader.getNodeType()) {
				case ChariXmlReader.XmlNodeType.XML_NODE_TYPE_ELEMENT:
					// A depth-2 element starts a new object and throws away any stack left over.
					// Depth-1 elements start nothing.
					if (depth == 2) {
						type = ChariObject.getType(reader.getNodeName());
						open.Clear();
						open.Add(new ChariDataBase());
					} else if (depth > 2) {
						// An unknown data name becomes a plain ChariDataBase. That keeps the
						// pushes and pops balanced, and setText ignores its text.
						ChariDataBase data = ChariDataBase.getObject((int)ChariDataBase.getType(reader.getNodeName())) ?? new ChariDataBase();
						// The node is attached to its parent before it is pushed, so the tree is
						// complete by the time it is popped.
						open[open.Count - 1].addChild2(ref data);
						open.Add(data);
					}
					break;
				case ChariXmlReader.XmlNodeType.XML_NODE_TYPE_TEXT:
					// Text directly inside an object, with only the root on the stack, is dropped.
					if (open.Count > 1) setText(open[open.Count - 1], reader.getNodeValue());
					break;
				case ChariXmlReader.XmlNodeType.XML_NODE_TYPE_END_ELEMENT:
					// Data nodes are popped, but the object's root is never popped here.
					if (depth >= 2 && open.Count > 1) {
						open.RemoveAt(open.Count - 1);
					} else if (depth == 1 && open.Count == 1) {
						// The object is built only once the stack has come back to its root.
						ChariObject obj = build(type, open[0], parts);
						if (obj != null) list.Add(obj);
						// Clearing stops a stray end element from building the same object twice.
						open.Clear();
					}
					break;
				}
			}
			reader.close();
			return list;
		}

		static void setText(ChariDataBase data, string text)
		{
			// Invariant culture makes the dot the decimal separator whatever the device's locale.
			// Bad text makes Parse throw FormatException.
			if (data is ChariDataInt) {
				((ChariDataInt)data).Set(int.Parse(text.Trim(), CultureInfo.InvariantCulture));
			} else if (data is ChariDataFloat) {
				((ChariDataFloat)data).Set(float.Parse(text, CultureInfo.InvariantCulture));
			} else if (data is ChariDataFloatBuffer) {
				// Each piece is appended in order, so "1.5,2" adds 1.5 and then 2. An empty piece,
				// such as one after a trailing comma, does not parse.
				foreach (string value in text.Split(',')) {
					((ChariDataFloatBuffer)data).Set(float.Parse(value, CultureInfo.InvariantCulture));
				}
			} else if (data is ChariDataString) {
				((ChariDataString)data).Set(text.Trim());
			}
		}

		static ChariObject build(OT type, ChariDataBase data, ChariCourseParts parts)
		{
			// The first record found among BLOCK, MOVING_BLOCK and SIN_MOVING_BLOCK supplies the
			// floats. Without one, they come from the object itself.
			ChariDataBase record = data.getTypedData((int)DT.CHARI_DATA_TYPE_BLOCK) ?? data.getTypedData((int)DT.CHARI_DATA_TYPE_MOVING_BLOCK) ?? data.getTypedData((int)DT.CHARI_DATA_TYPE_SIN_MOVING_BLOCK);
			List<float> f = floats(record ?? data);
			// Course-parts floats are read as pairs, and an odd last float is dropped. Returning
			// null means no object is kept for this entry.
			if (type == OT.CHARI_OBJECT_TYPE_COURSE_PARTS) {
				if (parts != null) {
					List<Vector2> info = new List<Vector2>();
					for (int i = 0; i + 1 < f.Count; i += 2) info.Add(new Vector2(f[i], f[i + 1]));
					parts.setCoursePartsInfo(info);
				}
				return null;
			}
			// Types not listed below are returned with no data set.
			ChariObject obj = ChariObject.getObject((int)type);
			switch (type) {
			case OT.CHARI_OBJECT_TYPE_FLOOR:
				((ChariFloor)obj).setFloorPoints(f, integer(data, DT.CHARI_DATA_TYPE_SIDE), integer(data, DT.CHARI_DATA_TYPE_TOP), posZ(data));
				break;
			case OT.CHARI_OBJECT_TYPE_CLIFF:
				((ChariCliff)obj).setCliffPoints(f);
				break;
			case OT.CHARI_OBJECT_TYPE_GIMMICK_GOAL:
				((ChariGimmickGoal)obj).setGoalPos(f[0], f[1], f[2]);
				break;
			case OT.CHARI_OBJECT_TYPE_CAMERA_PATH:
				((ChariCameraPath)obj).setCameraPathPoints(f);
				break;
			case OT.CHARI_OBJECT_TYPE_GIMMICK_MEDAL:
				((ChariGimmickMedal)obj).setGimmickMedalPoints(f);
				break;
			case OT.CHARI_OBJECT_TYPE_SKIN_TEXTURE:
				ChariSkinTexture skin = (ChariSkinTexture)obj;
				// strings removes each STRING it reads, so these lists can be taken from the tree
				// only once.
				skin.setSideSkinNameList(strings(data.getTypedData((int)DT.CHARI_DATA_TYPE_SIDE_SKIN)));
				skin.setTopSkinNameList(strings(data.getTypedData((int)DT.CHARI_DATA_TYPE_TOP_SKIN)));
				skin.setBillboardNameList(strings(data.getTypedData((int)DT.CHARI_DATA_TYPE_BILLBOARD_TEXTURE)));
				break;
			case OT.CHARI_OBJECT_TYPE_SCENE_NAME:
				ChariDataString name = (ChariDataString)data.getTypedData((int)DT.CHARI_DATA_TYPE_STRING);
				((ChariSceneName)obj).setSceneName(name != null ? name.mString : "");
				break;
			case OT.CHARI_OBJECT_TYPE_COURSE_DEFINITION:
				((ChariCourseDefinition)obj).setCourseDefinition(f);
				break;
			case OT.CHARI_OBJECT_TYPE_BOOKMARK:
				((ChariBookmark)obj).setBookmark(f);
				break;
			case OT.CHARI_OBJECT_TYPE_BLOCK_CONTAINER:
				ChariBlockContainer blocks = (ChariBlockContainer)obj;
				int side = integer(data, DT.CHARI_DATA_TYPE_SIDE), top = integer(data, DT.CHARI_DATA_TYPE_TOP);
				int stratum = integer(data, DT.CHARI_DATA_TYPE_STRATUM), front = integer(data, DT.CHARI_DATA_TYPE_GROUNDFRONT);
				int shadow = integer(data, DT.CHARI_DATA_TYPE_DISABLESHADOW), floating = integer(data, DT.CHARI_DATA_TYPE_FLOATCONTAINER);
				// Seven floats per block carry the depth scale as well.
				if (data.getTypedData((int)DT.CHARI_DATA_TYPE_FLOAT7ARRAY) != null || data.getTypedData((int)DT.CHARI_DATA_TYPE_FLOAT7) != null) {
					blocks.setBlockPoints(f, side, top, stratum, front, shadow, floating);
				} else {
					blocks.setBlockPoints6(f, side, top, stratum, front, shadow, floating);
				}
				break;
			case OT.CHARI_OBJECT_TYPE_BILLBOARD:
				((ChariBillboard)obj).setBillboardPoints(f, integer(data, DT.CHARI_DATA_TYPE_TEXTURE));
				break;
			case OT.CHARI_OBJECT_TYPE_GIMMICK_BRIDGE:
				((ChariGimmickBridge)obj).setGimmickBridgeInfo(f);
				break;
			case OT.CHARI_OBJECT_TYPE_GIMMICK_SWAMP:
				((ChariGimmickSwamp)obj).setGimmickSwampPoints(f);
				break;
			case OT.CHARI_OBJECT_TYPE_GIMMICK_RIVAL:
				((ChariGimmickRival)obj).setGimmickRivalInfo(f);
				break;
			case OT.CHARI_OBJECT_TYPE_GIMMICK_QUICKSAND:
				((ChariGimmickQuicksand)obj).setGimmickQuicksandPoints(f);
				break;
			case OT.CHARI_OBJECT_TYPE_GIMMICK_CABER:
				((ChariGimmickCaber)obj).setGimmickCaberPoints(f);
				break;
			case OT.CHARI_OBJECT_TYPE_GIMMICK_FALLING_BLOCK:
				((ChariGimmickFallingBlock)obj).setGimmickFallingBlockPoints(f);
				break;
			case OT.CHARI_OBJECT_TYPE_GIMMICK_FRAIL_BLOCK:
				((ChariGimmickFrailBlock)obj).setGimmickFrailBlockPoints(f);
				break;
			case OT.CHARI_OBJECT_TYPE_GIMMICK_SIN_MOVING_BLOCK:
			// Both moving kinds share one setter. The object made by getObject decides the path
			// through its getMoveRate.
			case OT.CHARI_OBJECT_TYPE_GIMMICK_MOVING_BLOCK:
				((ChariGimmickMovingBlock)obj).setGimmickMovingBlockPoints(f);
				break;
			case OT.CHARI_OBJECT_TYPE_GIMMICK_TRAMPOLINE:
				((ChariGimmickTrampoline)obj).setGimmickTrampolinePoints(f);
				break;
			case OT.CHARI_OBJECT_TYPE_GIMMICK_FAN:
				((ChariGimmickFan)obj).setGimmickFanPoints(f);
				break;
			case OT.CHARI_OBJECT_TYPE_GIMMICK_CANNON:
				((ChariGimmickCannon)obj).setGimmickCannonPoints(f);
				break;
			case OT.CHARI_OBJECT_TYPE_GIMMICK_NEEDLE:
				((ChariGimmickNeedle)obj).setGimmickNeedlePoints(f);
				break;
			case OT.CHARI_OBJECT_TYPE_GIMMICK_BIRD:
				((ChariGimmickBird)obj).setGimmickBirdPoints(f);
				break;
			case OT.CHARI_OBJECT_TYPE_GIMMICK_VEHICLE:
				((ChariGimmickVehicle)obj).setGimmickVehiclePoints(f);
				break;
			}
			return obj;
		}

		static int integer(ChariDataBase data, DT type)
		{
			ChariDataInt value = (ChariDataInt)data.getTypedData((int)type);
			// A missing value reads as 0, and posZ does the same for a missing float.
			return value != null ? value.mVal : 0;
		}

		static float posZ(ChariDataBase data)
		{
			ChariDataFloat value = (ChariDataFloat)data.getTypedData((int)DT.CHARI_DATA_TYPE_POSZ);
			return value != null ? value.mVal : 0.0f;
		}

		/// <summary>
		/// The first float array of the object, filled from its FLOATn rows (short rows padded with
		/// 0), or else its first single FLOATn.
		/// </summary>
		static List<float> floats(ChariDataBase data)
		{
			// This loop relies on FLOAT2ARRAY through FLOAT12ARRAY being consecutive enum values,
			// in the same order as FLOAT2 through FLOAT12. The first array found wins.
			for (int t = (int)DT.CHARI_DATA_TYPE_FLOAT2ARRAY; t <= (int)DT.CHARI_DATA_TYPE_FLOAT12ARRAY; t++) {
				ChariDataFloatArray array = (ChariDataFloatArray)data.getTypedData(t);
				if (array == null) continue;
				// Maps an array type to its row type by the same offset, so FLOAT5ARRAY maps to
				// FLOAT5.
				int row = t - (int)DT.CHARI_DATA_TYPE_FLOAT2ARRAY + (int)DT.CHARI_DATA_TYPE_FLOAT2;
				// Each row is merged and then removed, so the next lookup finds the following row
				// and the loop ends when none is left.
				for (ChariDataBase buffer; (buffer = array.getTypedData(row)) != null; ) {
					array.set((ChariDataFloatBuffer)buffer);
					array.removeChild2(buffer);
				}
				return array.mArray;
			}
			List<float> list = new List<float>();
			for (int t = (int)DT.CHARI_DATA_TYPE_FLOAT2; t <= (int)DT.CHARI_DATA_TYPE_FLOAT12; t++) {
				ChariDataFloatBuffer buffer = (ChariDataFloatBuffer)data.getTypedData(t);
				if (buffer == null) continue;
				// Only the first mNum values of the first single FLOATn found are taken.
				for (int i = 0; i < buffer.mNum; i++) list.Add(buffer.mFloat[i]);
				break;
			}
			return list;
		}

		static List<string> strings(ChariDataBase data)
		{
			List<string> list = new List<string>();
			if (data == null) return list;
			// Each STRING is removed after it is read, so the next lookup moves on to the
			// following one.
			for (ChariDataBase s; (s = data.getTypedData((int)DT.CHARI_DATA_TYPE_STRING)) != null; ) {
				list.Add(((ChariDataString)s).mString);
				data.removeChild2(s);
			}
			return list;
		}
	}
}
