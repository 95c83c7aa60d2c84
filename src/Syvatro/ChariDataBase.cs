/*
 * Defines a tree of typed data nodes. getType turns a text tag into a type code, getObject builds
 * the subclass for that code, and addChild2/removeChild2 link nodes through parent, first-child
 * and next-sibling references. getTypedData searches a node and its direct children for a code. A
 * static counter shared by every node class goes up in constructors and down in Dispose, so it
 * tracks live nodes. Numeric payloads pass through ChariDataFloatBuffer, which fills up to a fixed
 * count, before ChariDataFloatArray copies them padded with zeros.
 */
namespace Syvatro
{
    using System;
    using System.Collections.Generic;

    public class ChariDataBase {
		/// <summary>
		/// Implicit numbering gives NONE 0, STRING 1, SIDE to GROUNDFRONT 2 to 5, TEXTURE 6,
		/// DISABLESHADOW 7, FLOATCONTAINER 8, POSZ 9, FLOAT2 to FLOAT12 10 to 20, and FLOAT2ARRAY
		/// to FLOAT12ARRAY 21 to 31. The numbering carries on from 32 for STRINGARRAY up to 43 for
		/// MAX.
		/// </summary>
		public enum CHARI_DATA_TYPE_ENUM : int {
		// 内部データ。編集しない。
			CHARI_DATA_TYPE_NONE ,

		// 文字列
			CHARI_DATA_TYPE_STRING ,

		// 定数
			CHARI_DATA_TYPE_SIDE ,
			CHARI_DATA_TYPE_TOP ,
			CHARI_DATA_TYPE_STRATUM ,
			CHARI_DATA_TYPE_GROUNDFRONT ,

		// 文字列
			CHARI_DATA_TYPE_TEXTURE , // テクスチャ

		// 数値
			CHARI_DATA_TYPE_DISABLESHADOW,
			
			CHARI_DATA_TYPE_FLOATCONTAINER ,

			CHARI_DATA_TYPE_POSZ ,

			CHARI_DATA_TYPE_FLOAT2 ,
			CHARI_DATA_TYPE_FLOAT3 ,
			CHARI_DATA_TYPE_FLOAT4 ,
			CHARI_DATA_TYPE_FLOAT5 ,
			CHARI_DATA_TYPE_FLOAT6 ,
			CHARI_DATA_TYPE_FLOAT7 ,
			CHARI_DATA_TYPE_FLOAT8 ,
			CHARI_DATA_TYPE_FLOAT9 ,
			CHARI_DATA_TYPE_FLOAT10 ,
			CHARI_DATA_TYPE_FLOAT11 ,
			CHARI_DATA_TYPE_FLOAT12 ,
			
			CHARI_DATA_TYPE_FLOAT2ARRAY ,
			CHARI_DATA_TYPE_FLOAT3ARRAY ,
			CHARI_DATA_TYPE_FLOAT4ARRAY ,
			CHARI_DATA_TYPE_FLOAT5ARRAY ,
			CHARI_DATA_TYPE_FLOAT6ARRAY ,
			CHARI_DATA_TYPE_FLOAT7ARRAY ,
			CHARI_DATA_TYPE_FLOAT8ARRAY ,
			CHARI_DATA_TYPE_FLOAT9ARRAY ,
			CHARI_DATA_TYPE_FLOAT10ARRAY ,
			CHARI_DATA_TYPE_FLOAT11ARRAY ,
			CHARI_DATA_TYPE_FLOAT12ARRAY ,
			/// <summary>
			/// These two aliases are hard-coded, so they stay equal to FLOAT2ARRAY (21) and
			/// FLOAT12ARRAY (31) only while no member is inserted above them. After the explicit
			/// 31, STRINGARRAY takes 32.
			/// </summary>
			CHARI_DATA_TYPE_FLOATARRAY_MIN = 21,
			CHARI_DATA_TYPE_FLOATARRAY_MAX = 31,
			
			CHARI_DATA_TYPE_STRINGARRAY,	// 文字列配列

			CHARI_DATA_TYPE_FLOOR,			// 床データ
			CHARI_DATA_TYPE_SIDE_SKIN,		// 外部文字列情報の配列。側面
			CHARI_DATA_TYPE_TOP_SKIN,		// 外部文字列情報の配列。上面
			CHARI_DATA_TYPE_BILLBOARD_TEXTURE,	// 外部文字列情報の配列。
			CHARI_DATA_TYPE_BLOCK,			// ブロック
			CHARI_DATA_TYPE_BRIDGE,			// 橋
			CHARI_DATA_TYPE_RIVAL,			// ライバル情報
			CHARI_DATA_TYPE_SIN_MOVING_BLOCK,// Sin波で動くブロック
			CHARI_DATA_TYPE_MOVING_BLOCK,	// 上下動くブロック
			CHARI_DATA_TYPE_BILLBOARD,		// ビルボード。空中に浮かんでいつもこっちを向くテクスチャ。
			CHARI_DATA_TYPE_MAX
		};

		/// <summary>
		/// Matches the enum by position, 44 entries from 0 to 43. Every entry except the first and
		/// last drops the CHARI_DATA_TYPE_ prefix, and getType adds that prefix back.
		/// </summary>
		public static string[] ChariDataTypeEnumString = {
			"CHARI_DATA_TYPE_NONE",
			"STRING" ,
			"SIDE" ,
			"TOP" ,
			"STRATUM" ,
			"GROUNDFRONT" ,
			"TEXTURE" ,
			"DISABLESHADOW",
			"FLOATCONTAINER" ,
			"POSZ" ,
			"FLOAT2" ,
			"FLOAT3" ,
			"FLOAT4" ,
			"FLOAT5" ,
			"FLOAT6" ,
			"FLOAT7" ,
			"FLOAT8" ,
			"FLOAT9" ,
			"FLOAT10" ,
			"FLOAT11" ,
			"FLOAT12" ,
			"FLOAT2ARRAY" ,
			"FLOAT3ARRAY" ,
			"FLOAT4ARRAY" ,
			"FLOAT5ARRAY" ,
			"FLOAT6ARRAY" ,
			"FLOAT7ARRAY" ,
			"FLOAT8ARRAY" ,
			"FLOAT9ARRAY" ,
			"FLOAT10ARRAY" ,
			"FLOAT11ARRAY" ,
			"FLOAT12ARRAY" ,
			"STRINGARRAY",
			"FLOOR",
			"SIDE_SKIN",
			"TOP_SKIN",
			"BILLBOARD_TEXTURE",
			"BLOCK",
			"BRIDGE",
			"RIVAL",
			"SIN_MOVING_BLOCK",
			"MOVING_BLOCK",
			"BILLBOARD",
			"CHARI_DATA_TYPE_MAX"
		};

		/// <summary>
		/// Checks that enumStr is one of the table entries with a case-sensitive compare, then
		/// parses "CHARI_DATA_TYPE_" + enumStr; the loop index itself is not used. For example,
		/// "FLOAT3" gives FLOAT3 (11) and "float3" gives NONE. An unmatched tag returns NONE rather
		/// than throwing.
		/// </summary>
		public static CHARI_DATA_TYPE_ENUM getType( string enumStr ){
			for( int i = 0 ; i < ChariDataTypeEnumString.Length ; i++ ){
				if ( ( string.Compare( ChariDataTypeEnumString[i], enumStr ) ) == 0 ) {
					return( (CHARI_DATA_TYPE_ENUM)(Enum.Parse(typeof(CHARI_DATA_TYPE_ENUM) , "CHARI_DATA_TYPE_" + enumStr )) );
				}
			}
			return( CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_NONE );
		}

		/// <summary>
		/// Codes 2 to 8 become ChariDataInt, POSZ becomes ChariDataFloat, 10 to 20 become
		/// ChariDataFloatBuffer and 21 to 31 become ChariDataFloatArray. The three skin codes share
		/// ChariDataSkin. Any code without a case, such as NONE or MAX, returns null, so callers
		/// must check for null.
		/// </summary>
		static public ChariDataBase getObject( int n ){
			ChariDataBase pEntity = null;
			switch ( n ) {
				case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_STRING: 	pEntity = new ChariDataString(); break;
				case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_SIDE: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_TOP: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_STRATUM: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_GROUNDFRONT:
				case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_TEXTURE: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_DISABLESHADOW: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOATCONTAINER:
							pEntity = new ChariDataInt(n); break;
				case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_POSZ: 	pEntity = new ChariDataFloat(n); break;
				case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT2: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT3: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT4: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT5:
				case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT6: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT7: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT8:
				case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT9: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT10: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT11: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT12:
							pEntity = new ChariDataFloatBuffer(n); break;
				case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT2ARRAY: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT3ARRAY: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT4ARRAY: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT5ARRAY:
				case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT6ARRAY:case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT7ARRAY: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT8ARRAY: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT9ARRAY:
				case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT10ARRAY: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT11ARRAY: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT12ARRAY:
							pEntity = new ChariDataFloatArray(n); break;
				case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_STRINGARRAY: 	pEntity = new ChariDataStringArray(); break;
				
				case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOOR:	pEntity = new ChariDataFloor(); break;
				case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_SIDE_SKIN: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_TOP_SKIN: case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_BILLBOARD_TEXTURE:	pEntity = new ChariDataSkin(n); break;
				case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_BLOCK:			pEntity = new ChariDataBlock(); break;
				case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_BRIDGE:			pEntity = new ChariDataBridge(); break;
				case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_RIVAL:			pEntity = new ChariDataRival(); break;
				case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_SIN_MOVING_BLOCK:			pEntity = new ChariDataSinMovingBlock(); break;
				case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_MOVING_BLOCK:			pEntity = new ChariDataMovingBlock(); break;
				case (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_BILLBOARD: 			pEntity = new ChariDataBillboard(); break;
			 }
			 return pEntity;
		}

		/// <summary>
		/// Size of every ChariDataFloatBuffer.mFloat; FLOAT12 is the largest fixed count, so it
		/// fills the buffer exactly.
		/// </summary>
		public const int MaxFloatNum	= 12;

		public int mType;	// 入力したデータそのもの。

		public	ChariDataBase()
		{
			mType				= 0;
			mpParent2			= null;
			mpChild2			= null;
			mpSibling2			= null;

			// Shared by every node class: each class adds one more in its own constructor and
			// takes it off again in its own Dispose override.
			sConstructCount++;
		}

		public static int getConstructCount(){
			return( sConstructCount );
		}

		public virtual int getType() {
			return( mType );
		}

		public virtual void setType( int type ) {
			mType = type;
		}

		/// <summary>
		/// Detaches this node from its parent's child list before taking one off the live count.
		/// </summary>
		public virtual void Dispose() {
			if ( mpParent2 != null ) {
				mpParent2.removeChild2( this );
			}

			for ( ChariDataBase pChild = mpChild2, pSibling = null ; 
							pChild != null ; pChild = pSibling ) {
				pSibling	= pChild.mpSibling2;
			}
			sConstructCount--;
		}

		/// <summary>
		/// Searches only this node and its direct children, not grandchildren. Children are checked
		/// in insertion order, the first match wins, and null means no match.
		/// </summary>
		public ChariDataBase getTypedData( int type ) {
			if ( mType == type ) return( this );
			
			for ( ChariDataBase pChild = mpChild2 ; 
							pChild != null ; pChild = pChild.mpSibling2 ) {
				if ( pChild.mType == type ) return( pChild );
			}
			return( null );
		}

		public void checkAllConstructCount() {
			if ( getConstructCount() != 0 ) {
			}

			if ( getConstructCount() != 0 ) {
			}

			if ( getConstructCount() != 0 ) {
			}

			if ( getConstructCount() != 0 ) {
			}

			if ( getConstructCount() != 0 ) {
			}

			if ( getConstructCount() != 0 ) {
			}

			if ( getConstructCount() != 0 ) {
			}

			if ( getConstructCount() != 0 ) {
			}

			if ( getConstructCount() != 0 ) {
			}

			if ( getConstructCount() != 0 ) {
			}

			if ( getConstructCount() != 0 ) {
			}

			if ( getConstructCount() != 0 ) {
			}

			if ( getConstructCount() != 0 ) {
			}

			if ( getConstructCount() != 0 ) {
			}
		}
		
		/// <summary>
		/// Appends at the end of the sibling chain by walking it, so adding a child costs time in
		/// proportion to the number of children already present. The child keeps its own
		/// mpSibling2, and a null child is ignored.
		/// </summary>
		public void addChild2( ref ChariDataBase pChild2 ) {
			if ( pChild2 == null ) return;
			
			pChild2.mpParent2 = this;
			if ( mpChild2 == null ) {
				mpChild2	= pChild2;
			} else {
				ChariDataBase pSibling2;
				for ( pSibling2 = mpChild2 ; pSibling2.mpSibling2 != null ; pSibling2 = pSibling2.mpSibling2 ) {
				}
				pSibling2.mpSibling2	= pChild2;
			}
		}

		/// <summary>
		/// When the node to remove is the first child, the head moves to the next child. Otherwise
		/// the loop finds the node before it and links past it, and it returns without change if
		/// the end of the chain comes first. The removed node's parent and sibling links are
		/// cleared so it can be added elsewhere.
		/// </summary>
		public void removeChild2( ChariDataBase pRemoveChild2 ) {
			if ( pRemoveChild2 == null ) return;

			if ( mpChild2 == pRemoveChild2 ) {
				mpChild2	= pRemoveChild2.mpSibling2;
			} else {
				ChariDataBase pSibling2;	
				for ( pSibling2 = mpChild2 ; pSibling2.mpSibling2 != pRemoveChild2 ; ) {
					pSibling2 = pSibling2.mpSibling2;
					if ( pSibling2 == null ) {
						return;
					}
				}
				pSibling2.mpSibling2	= pSibling2.mpSibling2.mpSibling2;
			}
			pRemoveChild2.mpParent2		= null;
			pRemoveChild2.mpSibling2		= null;
		}

		protected static int sConstructCount = 0;

		protected ChariDataBase mpParent2;
		protected ChariDataBase mpChild2;
		protected ChariDataBase mpSibling2;
	};

	public class ChariDataInt : ChariDataBase {
		public int mVal;
	
		public ChariDataInt() {
			// The base constructor also increments the count, so each instance adds 2, and
			// Dispose takes both off through base.Dispose.
			sConstructCount++;
		}

		/// <summary>
		/// As in the parameterless constructor, each instance counts two: one from the base
		/// constructor and one here.
		/// </summary>
		public ChariDataInt(int type) {
			setType(type);
			sConstructCount++;
		}

		public override void Dispose() {
			base.Dispose();
			sConstructCount--;
		}

		public void Set( int val ){
			mVal		= val;
		}
	};

	public class ChariDataFloat : ChariDataBase {
		public float mVal;
	
		public ChariDataFloat() {
			sConstructCount++;
		}
		public ChariDataFloat(int type) {
			setType(type);
			sConstructCount++;
		}
		public override void Dispose() {
			base.Dispose();
			sConstructCount--;
		}

		public void Set( float val ){
			mVal		= val;
		}
	};


	/// <summary>
	/// Collects up to mMax floats in arrival order. mMax comes from the type code, so FLOAT2 (10)
	/// gives 2 and FLOAT12 (20) gives 12, which never exceeds MaxFloatNum. Set drops values past
	/// mMax without error, and the parameterless constructor leaves mMax at 0, so nothing is
	/// stored.
	/// </summary>
	public class ChariDataFloatBuffer : ChariDataBase {
		public int mNum;
		public int mMax;
		public float[] mFloat = new float[MaxFloatNum];
	
		public ChariDataFloatBuffer() {
			mNum		= 0;
			mMax		= 0;
			sConstructCount++;
		}
		public ChariDataFloatBuffer(int type) {
			mNum		= 0;
			mMax		= type - (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT2 + 2;
			setType(type);
			sConstructCount++;
		}
		public override void Dispose() {
			base.Dispose();
			sConstructCount--;
		}

		public void Set( float val ){
			if ( mNum < mMax ) {
				mFloat[ mNum++ ] = val;
			}
		}
	};
	/// <summary>
	/// mMax comes from the code in the same way as in ChariDataFloatBuffer: FLOAT2ARRAY (21) gives
	/// 2 and FLOAT12ARRAY (31) gives 12.
	/// </summary>
	public class ChariDataFloatArray : ChariDataBase {
		public int mMax;
		public List<float> mArray = new List<float>();
	
		public ChariDataFloatArray() {
			mMax		= 0;
			sConstructCount++;
		}

		public ChariDataFloatArray(int type) {
			mMax		= type - (int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOAT2ARRAY + 2;
			setType(type);
			sConstructCount++;
		}
		public override void Dispose() {
			base.Dispose();
			sConstructCount--;
		}

		/** ChariDataFloatArrayにChariDataFloatBufferの値を詰める処理。
		*/
		public void set( ChariDataFloatBuffer buf ){
			// Always appends exactly mMax values and fills missing ones with 0. For example, with
			// mMax 4 and a buffer holding 1.5 and 2.0, it adds 1.5, 2.0, 0, 0. Existing entries
			// are kept, so calling set twice adds 2 * mMax values.
			for ( int i = 0 ; i < mMax ; i++ ) {
				mArray.Add( i < buf.mNum ? buf.mFloat[i] : 0 );
			}
		}
	};

	public class ChariDataString : ChariDataBase {
		public string mString;
		public ChariDataString() {
			setType((int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_STRING);
			sConstructCount++;
		}
		public override void Dispose() {
			base.Dispose();
			sConstructCount--;
		}

		public void Set( string c_str ){
			mString		= c_str;
		}
	};
	
	public class ChariDataStringArray : ChariDataBase {
		public List<string> mArray = new List<string>();
		public ChariDataStringArray() {
			setType((int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_STRINGARRAY );
			sConstructCount++;
		}
		public override void Dispose() {
			base.Dispose();
			sConstructCount--;
		}

		/// <summary>
		/// Appends the string reference held by str; str must not be null.
		/// </summary>
		public void Set ( ChariDataString str ){
			mArray.Add( str.mString );
		}
	};

	/// <summary>
	/// Floor, Block, Bridge, Rival, both moving-block classes and Billboard have no fields of their
	/// own: only their fixed type code and their tree links tell them apart.
	/// </summary>
	public class ChariDataFloor : ChariDataBase {
		public ChariDataFloor() {
			setType((int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_FLOOR );
			sConstructCount++;
		}
		public override void Dispose() {
			base.Dispose();
			sConstructCount--;
		}
	};

	public class ChariDataSkin : ChariDataBase {
		public ChariDataSkin() {
			sConstructCount++;
		}
		/// <summary>
		/// Serves SIDE_SKIN, TOP_SKIN and BILLBOARD_TEXTURE, so the type code has to be passed in.
		/// The parameterless form leaves the code at 0.
		/// </summary>
		public ChariDataSkin(int type) {
			setType(type);
			sConstructCount++;
		}
		public override void Dispose() {
			base.Dispose();
			sConstructCount--;
		}
	};

	public class ChariDataBlock : ChariDataBase {
		public ChariDataBlock() {
			setType((int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_BLOCK );
			sConstructCount++;
		}
		public override void Dispose() {
			base.Dispose();
			sConstructCount--;
		}
	};

	public class ChariDataBridge : ChariDataBase {
		public ChariDataBridge() {
			setType((int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_BRIDGE );
			sConstructCount++;
		}
		public override void Dispose() {
			base.Dispose();
			sConstructCount--;
		}
	};

	public class ChariDataRival : ChariDataBase {
		public ChariDataRival() {
			setType((int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_RIVAL );
			sConstructCount++;
		}
		public override void Dispose() {
			base.Dispose();
			sConstructCount--;
		}
	};
	
	public class ChariDataSinMovingBlock : ChariDataBase {
		public ChariDataSinMovingBlock() {
			setType((int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_SIN_MOVING_BLOCK );
			sConstructCount++;
		}
		public override void Dispose() {
			base.Dispose();
			sConstructCount--;
		}
	};

	public class ChariDataMovingBlock : ChariDataBase {
		public ChariDataMovingBlock() {
			setType((int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_MOVING_BLOCK );
			sConstructCount++;
		}
		public override void Dispose() {
			base.Dispose();
			sConstructCount--;
		}
	};

	public class ChariDataBillboard : ChariDataBase {
		public ChariDataBillboard() {
			setType((int)CHARI_DATA_TYPE_ENUM.CHARI_DATA_TYPE_BILLBOARD );
			sConstructCount++;
		}
		public override void Dispose() {
			base.Dispose();
			sConstructCount--;
		}
	};
}
