/*
 * Pull-style XML reader over one file loaded whole from the application resources. Xml loads the
 * text and skips leading whitespace and comments. Each read call advances a state machine by one
 * node and reports an element start, a text node or an element end through the getters. Open
 * element names are pushed on a fixed stack indexed by mElementDepth. Attributes are parsed only
 * to skip them, and their names and values are discarded.
 */
using System;
using Sce.PlayStation.Core;
using System.IO;
using System.Text;

namespace Syvatro
{
	public class ChariXmlReader
	{
		/// <summary>
		/// read only ever sets ELEMENT, TEXT and END_ELEMENT; Xml sets NONE.
		/// </summary>
		public enum XmlNodeType {
			XML_NODE_TYPE_NONE = 0,
			XML_NODE_TYPE_ELEMENT = 1,
			XML_NODE_TYPE_ATTRIBUTE = 2,
			XML_NODE_TYPE_TEXT = 3,
			XML_NODE_TYPE_END_ELEMENT = 15,
			XML_NODE_TYPE_END = 16
		}
		
		/// <summary>
		/// Size of the open-element name stack: 16 nesting levels.
		/// </summary>
		public const int ELEMENT_STACK_MAX = 16;
			
		public string [] mElementNameStack = new string[ELEMENT_STACK_MAX];
        public int mState;
        public int mTextStart;
        public int mEndTagBegin;
        public int mEndTagEnd;
        public int mNextState;
        public int mNodeType;// XmlNodeType
        public string mNameBuffer;
        public string mNodeName;
        public string mNodeValue;
        /// <summary>
        /// Incremented on each element start and decremented on each end, so it counts currently
        /// open elements.
        /// </summary>
        public float mElementDepth;
		public enum _STATE_ {
			STATE_ERROR = 0,
			STATE_INIT = 1,
			STATE_CHECK_START_TAG,
			STATE_AFTER_START_TAG,
			STATE_AFTER_EMPTY_ELEM_TAG,
			STATE_TEXT_BETWEEN_START_AND_END_TAG,
			STATE_AFTER_END_TAG
		}
			
		private string xmlString;
        private int xmlPos;
		
		public int getNodeType()
		{
			return mNodeType;
		}
		
		public string getNodeName()
		{
			return mNodeName;
		}
		
		public string getNodeValue()
		{
			return mNodeValue;
		}
		
		public float getElementDepth()
		{
			return mElementDepth;
		}
		
		/// <summary>
		/// Must be called before read. Only whitespace and comments are skipped ahead of the first
		/// tag.
		/// </summary>
		public void Xml(string loadxml)
		{
			StreamReader reader = new StreamReader( "/Application/resources/"+loadxml, Encoding.GetEncoding( "utf-8"));
			xmlString = reader.ReadToEnd();
			reader.Close();
			reader.Dispose();
			xmlPos = 0;
            mElementDepth = 0f;
            mElementNameStack[0] = "";
            mNodeName = string.Empty;
            mNodeType = (int) XmlNodeType.XML_NODE_TYPE_NONE;
            mState = (int) _STATE_.STATE_INIT;
            for (;;)
            {
                while (" \t\r\n".IndexOf(xmlString[xmlPos]) >= 0) xmlPos++;
                if (xmlString.Substring(xmlPos, 4).StartsWith("<!--")) {
                    int p = xmlString.IndexOf("-->", xmlPos+4);
                    if (p >= 0) {
                        xmlPos = p+3;   
                    }
                } else {
                    break;
                }
            }
            mState = (int) _STATE_.STATE_CHECK_START_TAG;
		}
		
		
		/// <summary>
		/// Consumes one whitespace character when present, so `while (isS());` skips a whole run.
		/// </summary>
		private bool isS()
		{
			return isChar(" \t\r\n") >= 0;
		}
		
		/// <summary>
		/// Advances past str only on an exact match; otherwise the position is unchanged.
		/// </summary>
		private bool checkString(string str)
		{
			if (xmlPos + str.Length <= xmlString.Length && xmlString.Substring(xmlPos, str.Length).Equals(str)) {
				xmlPos += str.Length;
				return true;
			} else return false;
		}
		
		/// <summary>
		/// On success the position lands just past the match; on failure it is unchanged.
		/// </summary>
		private bool skipToString(string str)
		{
			int idx = xmlString.IndexOf(str, xmlPos);
			if (idx < 0) return false;
			xmlPos = idx + str.Length;
			return true;
		}
		
		/// <summary>
		/// Skips any mix of comments, processing instructions and whitespace. Returns false at end
		/// of input or on an unterminated construct.
		/// </summary>
		private bool skipMiscA()
		{
			for (;;) {
				if (xmlPos >= xmlString.Length) return false;
				
				if (checkString("<!--")) {
					if (!skipToString("-->")) return false;
				} else if (checkString("<?")) {
					if (!skipToString("?>")) return false;
				} else if (isS()) {
					while (isS()){
					}
				} else {
					break;
				}
			}
			return true;
		}
		
		// 検索
		private int skipToChar(string str)
		{
			for (;;) {
				if (xmlPos >= xmlString.Length) return -1;
				int idx = isChar(str);
				if (idx >= 0) {
					return idx;
				}
				xmlPos++;
			}
		}
		
		// 一文字チェック
		private int isChar(string str)
		{
			int idx = str.IndexOf(xmlString[xmlPos]);
			if(idx >= 0) xmlPos++;	//タグが含まれていたら次から始める
			return idx;
		}
		
		// エレメント名を引数分上から持って来る
		private string getElementName(float addDepth)
		{
			if (mElementDepth + addDepth == 0) {
				return "";
			}
			return mElementNameStack[(int)(mElementDepth+addDepth-1)];
		}
		
		/// <summary>
		/// tmp marks where text would start. Entity references, comments, processing instructions
		/// and CDATA are skipped as part of text. Text before a nested start tag is not reported,
		/// because that branch goes straight to checkElement. For `&lt;a&gt;hi&lt;/a&gt;` after the
		/// start tag, the text is "hi" and the end tag is recorded for the next read.
		/// </summary>
		private int checkContent()
		{
			int tmp = xmlPos;
			for (;;) {
				int ret = skipToChar("<&");
				if (ret < 0) {
					return (int) _STATE_.STATE_ERROR;
				} else if (ret == 1) {//　＆だったら
					ret = skipToChar(";");// 　；を検索
					if (ret < 0) {
						return (int) _STATE_.STATE_ERROR;
					}
				} else if (ret == 0) {
					// skipToChar consumed the '<', so step back to let the tag checks see it.
					xmlPos--;
					int saveP = xmlPos;
					if (checkString("<!--")) {
						if (!skipToString("-->")) {
							return (int) _STATE_.STATE_ERROR;
						}
					} else if (checkString("<?")) {
						if (!skipToString("?>")) {
							return (int) _STATE_.STATE_ERROR;
						}
					} else if (checkString("<![CDATA[")) {
						if (!skipToString("]]>")) {
							return (int) _STATE_.STATE_ERROR;
						}
					} else {
						if (checkString("</")) {
							string name = getNameAndSetNameBuffer();
							if (name == "") {
								return (int) _STATE_.STATE_ERROR;
							}
							if (isS()) {
								while (isS());
							}
							if (xmlPos >= xmlString.Length) {
								return (int) _STATE_.STATE_ERROR;
							}
							if (xmlString[xmlPos] != '>') {
								return (int) _STATE_.STATE_ERROR;
							} else xmlPos++;
							
							// Right after a start tag, the end tag closes the element's text.
							// Otherwise it ends an element directly.
							if (mState == (int) _STATE_.STATE_AFTER_START_TAG) {
								mTextStart = tmp;
								mEndTagBegin = saveP;
								mEndTagEnd = xmlPos;
								return (int) _STATE_.STATE_TEXT_BETWEEN_START_AND_END_TAG;
							}
							mNodeName = mNameBuffer;
							return (int) _STATE_.STATE_AFTER_END_TAG;
						} else {
							return checkElement();
						}
					}
				}
			}
		}

		private string getNameAndSetNameBuffer()
		{
			string r = getName();
			if (r == "") {
				mNameBuffer = "";
				return "";
			}
			mNameBuffer = r;
			return mNameBuffer;
		}
			
		// タグ名
		private string getName()
		{
			int start = xmlPos;
			if (xmlPos >= xmlString.Length) {
				return "";
			}
			if (xmlString[xmlPos] != ':' &&
			    (xmlString[xmlPos] < 'A' || xmlString[xmlPos] > 'Z') &&
			    xmlString[xmlPos] != '_' &&
			    (xmlString[xmlPos] < 'a' || xmlString[xmlPos] > 'z')) {
				return "";
			} else {
				xmlPos++;
			}
				
			int startLen = 1;
			for (;;) {
				if (xmlPos >= xmlString.Length) {
					break;
				}
				if (xmlString[xmlPos] != ':' &&
				    (xmlString[xmlPos] < 'A' || xmlString[xmlPos] > 'Z') &&
				    xmlString[xmlPos] != '_' &&
				    (xmlString[xmlPos] < 'a' || xmlString[xmlPos] > 'z') &&
				    xmlString[xmlPos] != '-' &&
				    xmlString[xmlPos] != '.' &&
				    (xmlString[xmlPos] < '0' || xmlString[xmlPos] > '9')) {
					break;
				} else {
					startLen++;
					xmlPos++;
				}
			}
			return xmlString.Substring(start,startLen);
		}
		
		/// <summary>
		/// Expects '&lt;' at the current position. A tag ending '/&gt;' yields an empty element,
		/// and '&gt;' yields a start tag.
		/// </summary>
		private int checkElement()
		{
			if (xmlPos >= xmlString.Length) {
				return (int) _STATE_.STATE_ERROR;
			}
            if (xmlString[xmlPos] != '<') {
                return (int) _STATE_.STATE_ERROR;
            } else {
                xmlPos++;
            }
			getNameAndSetNameBuffer();
			skipAttribute();
			if (isS()) {
				while (isS()); // If isS() true do it again
			}
            if (xmlPos >= xmlString.Length) {
                return (int) _STATE_.STATE_ERROR;
            } else if (xmlString[xmlPos] == '/') {
                xmlPos++;
                if (xmlPos >= xmlString.Length) {
                    return (int) _STATE_.STATE_ERROR;
                } else if (xmlString[xmlPos] != '>') {
                    return (int) _STATE_.STATE_ERROR;
                } else {
					xmlPos++;
					mNodeName = mNameBuffer;
					return (int) _STATE_.STATE_AFTER_EMPTY_ELEM_TAG;
                }
            } else if (xmlString[xmlPos] == '>') {
                xmlPos ++;
                mNodeName = mNameBuffer;
                return (int) _STATE_.STATE_AFTER_START_TAG;
            } else {
                xmlPos++;
				return (int) _STATE_.STATE_ERROR;
            }
		}
		
		// ' や " をスキップする。
		private void skipAttribute()
		{
			for (;;) {
				int tmp = xmlPos;
				if (isS()) {
					while (isS());// 半角スペース、TAB、改行、CRをスキップする。
					if (!getAttribute()) {
						xmlPos = tmp;
						return;
					}
				} else {
					break;
				}
			}
		}
		
		// ' や " を抜き取る
		private bool getAttribute()
		{
			int tmp = xmlPos;
			string name = getName();
			if (name == "") {
				return false;
			}
			if (!isEq()) {
				xmlPos = tmp;
				return false;
			}
			string val = getAttValue();
			if (val == null) {
				xmlPos = tmp;
				return false;
			}
			return true;
		}
		
		// ＝がきたらTRUEを返す
		private bool isEq()
		{
			int tmp = xmlPos;
			if (isS()) {
				while (isS());
			}
			if (xmlPos >= xmlString.Length) {
				xmlPos = tmp;
				return false;
			}
			if (xmlString[xmlPos] != '=') {
				xmlPos = tmp;
				return false;
			}
			xmlPos++;
			if (isS()) {
				while (isS());
			}
			return true;
		}
		
		// 'aaaa'や"aaaa"とか
		private string getAttValue()
		{
			// The character is read before the bounds check, so an attribute ending at end of
			// input throws here. No quote gives null, so an empty value "" is still accepted.
			char atype = xmlString[xmlPos];
			if (xmlPos >= xmlString.Length) {
				return null;
			}
			if (atype != '\'' && atype != '"') {
				return null;
			}
			xmlPos++;
			int start = xmlPos;
			// A value with no closing quote runs to the end of input.
			int end = xmlString.IndexOf(atype, xmlPos);
			if (end < 0) {
				xmlPos = xmlString.Length;
				return xmlString.Substring(start);
			} else {
				xmlPos = end + 1;
				return xmlString.Substring(start, end-start);
			}
		}
		
		// 読み込む
		public bool read()
		{
			if (mState == (int) _STATE_.STATE_CHECK_START_TAG) {
				mNextState = checkElement();
			} else if (mState == (int) _STATE_.STATE_AFTER_EMPTY_ELEM_TAG) {
				// `<a/>` yields an ELEMENT node, then an END_ELEMENT on the next read.
				mNextState = (int) _STATE_.STATE_AFTER_END_TAG;
			} else if (mState == (int) _STATE_.STATE_AFTER_START_TAG) {
				mNextState = checkContent();
			} else if (mState == (int) _STATE_.STATE_TEXT_BETWEEN_START_AND_END_TAG) {
				// The end tag was already parsed with the text, so the position jumps past it.
				xmlPos = mEndTagEnd;
				mNextState = (int) _STATE_.STATE_AFTER_END_TAG;
			} else if (mState == (int) _STATE_.STATE_AFTER_END_TAG) {
				mNextState = checkContent();
			} else if (mState == (int) _STATE_.STATE_ERROR) {
				return false;
			}
			if (mNextState == (int) _STATE_.STATE_ERROR) {
				mState = (int) _STATE_.STATE_ERROR;
				return false;
			} else {
				if (mNextState == (int) _STATE_.STATE_AFTER_EMPTY_ELEM_TAG || mNextState == (int) _STATE_.STATE_AFTER_START_TAG) {
					mNodeType = (int) XmlNodeType.XML_NODE_TYPE_ELEMENT;
				    // Pushes the name, then increments the depth, so slot depth-1 holds the
				    // current element.
				    mElementNameStack[(int)mElementDepth] = mNameBuffer;
					mElementDepth++;
					mState = mNextState;
				} else if (mNextState == (int) _STATE_.STATE_TEXT_BETWEEN_START_AND_END_TAG) {
					mNodeType = (int) XmlNodeType.XML_NODE_TYPE_TEXT;
					mNodeValue = xmlString.Substring(mTextStart, mEndTagBegin-mTextStart);
					// mNodeName is left unchanged, so it still names the enclosing element.
					xmlPos = mEndTagEnd;
					mState = mNextState;
				} else if (mNextState == (int) _STATE_.STATE_AFTER_END_TAG) {
					mNodeType = (int) XmlNodeType.XML_NODE_TYPE_END_ELEMENT;
					mElementDepth--;
					mState = mNextState;
				}
				return true;
			}
		}

		/// <summary>
		/// Drops the loaded text; Xml must run again before further reads.
		/// </summary>
		public void close()
		{
			xmlString = "";
		}
	}
	
}
