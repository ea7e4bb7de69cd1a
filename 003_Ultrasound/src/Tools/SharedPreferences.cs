/*
 * Stores string settings as child elements of a <settings> root in an XML file, appConfig.xml by
 * default. ReadXML and WriteXML work on the raw text, locating the first <tag> and the first
 * </tag> by string search, while InsertXML and ReadAll use an XML parser. Reading a missing tag
 * writes the default back, so the first read of a new setting adds it to the file. The int and
 * float overloads always use appConfig.xml, not userSetXmlPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace Ultrasound.Tools
{
	public class SharedPreferences {
		private const string xmlpath = "appConfig.xml";
		public const string VerXmlpath = "appVer.xml";
		private const string xmlParentTag = "settings";
		public static SharedPreferences prefs;

		/// <summary>
		/// Held only for callers to set and get; the read and write methods here take their path as
		/// a parameter instead.
		/// </summary>
		public string userSetXmlPath = xmlpath;

		public SharedPreferences() {
		}

		public string ReadXML(string tag, string defVal, string path = xmlpath) {
			try {
				string content = File.ReadAllText(path);
				string startTag = "<" + tag + ">";
				string endTag = "</" + tag + ">";

				int startIndex = content.IndexOf(startTag);
				int endIndex = content.IndexOf(endTag);

				// Needs both tags, with the end after the start; the text between them is returned
				// as stored, without XML unescaping. If the file cannot be read, the catch returns
				// defVal and nothing is written.
				if(startIndex >= 0 && endIndex > startIndex) {
					int valueStart = startIndex + startTag.Length;
					return content.Substring(valueStart, endIndex - valueStart);
				}

				// 找不到就直接回傳預設值 並且新增tag
				System.Console.WriteLine("找不到節點，回傳預設值並新增");
				WriteXML(tag, defVal, path);
				return defVal;
			}
			catch(Exception ex) {
				System.Console.WriteLine("讀取錯誤: " + ex.Message);
				return defVal;
			}
		}

		public bool WriteXML(string tag, string strVal, string path = xmlpath) {
			try {
				string content = File.ReadAllText(path);
				string startTag = "<" + tag + ">";
				string endTag = "</" + tag + ">";

				int startIndex = content.IndexOf(startTag);
				int endIndex = content.IndexOf(endTag);

				// Replaces only the text between the tags. Otherwise a new indented element goes
				// just before the first </settings>, and a file lacking that end tag is left
				// unchanged with false returned.
				if(startIndex >= 0 && endIndex > startIndex) {
					int valueStart = startIndex + startTag.Length;
					content = content.Remove(valueStart, endIndex - valueStart);
					content = content.Insert(valueStart, strVal);
				}
				else {
					// 沒找到 Tag，新增在檔尾前
					int insertBefore = content.IndexOf("</settings>");
					if(insertBefore >= 0) {
						string newLine = "  <" + tag + ">" + strVal + "</" + tag + ">\n";
						content = content.Insert(insertBefore, newLine);
					}
					else {
						System.Console.WriteLine("找不到 </settings> 結束標籤");
						return false;
					}
				}

				File.WriteAllText(path, content);
				return true;
			}
			catch(Exception ex) {
				System.Console.WriteLine("錯誤: " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// With no file, creates one whose &lt;settings&gt; root holds this single element. With an
		/// existing file, parses it and appends the element as the last child of the root.
		/// </summary>
		private void InsertXML(string newTag, string str, string path = xmlpath) {
			if(!File.Exists(path)) {
				XmlWriterSettings xmlSettings = new XmlWriterSettings();
				xmlSettings.Indent = true; // will indent XML Elements automatically
				xmlSettings.NewLineOnAttributes = true; // will OPTIONALLY place multiple attributes onto separate lines.

				using(XmlWriter xmlWriter = XmlWriter.Create(path, xmlSettings)) {
					xmlWriter.WriteStartDocument();

					xmlWriter.WriteStartElement(xmlParentTag); //Parent Elements <settings>
					xmlWriter.WriteElementString(newTag, str);
					xmlWriter.WriteEndElement();

					xmlWriter.WriteEndDocument();
					xmlWriter.Flush();
					xmlWriter.Close();
				}
			}
			else {
				XmlDocument doc = new XmlDocument();
				doc.Load(path);
				XPathNavigator nav = doc.CreateNavigator();
				nav.MoveToChild(xmlParentTag, "");
				XmlWriter wt = nav.AppendChild();
				wt.WriteElementString(newTag, str);
				wt.Close();
				doc.Save(path);
			}
		}

		public void SetUserSetXmlPath(String xmlPath) {
			userSetXmlPath = xmlPath;
		}

		public String GetUserSetXmlPath()
		{
			return userSetXmlPath;
		}

		public string ReadXML(string tag, int defVal) {
			return ReadXML(tag, defVal.ToString(), xmlpath);
		}

		/// <summary>
		/// defVal.ToString() follows the current culture, so a float default may be written with a
		/// comma as the decimal separator.
		/// </summary>
		public string ReadXML(string tag, float defVal) {
			return ReadXML(tag, defVal.ToString(), xmlpath);
		}

		public bool WriteXML(string tag, int intVal) {
			return WriteXML(tag, intVal.ToString(), xmlpath);
		}

		public bool WriteXML(string tag, float fVal) {
			return WriteXML(tag, fVal.ToString(), xmlpath);
		}

		public Dictionary<string, string> ReadAll(string path = xmlpath) {
			Dictionary<string, string> result = new Dictionary<string, string>();

			try {
				if(!File.Exists(path)) {
					return result;
				}

				XmlDocument doc = new XmlDocument();
				doc.Load(path);

				XmlNode root = doc.SelectSingleNode("/settings");
				if(root == null) {
					return result;
				}

				foreach(XmlNode node in root.ChildNodes) {
					if(node.NodeType == XmlNodeType.Element) {
						// Only direct element children are read, and a repeated name keeps its
						// last value. A missing file, a missing root or a load error gives an
						// empty dictionary.
						result[node.Name] = node.InnerText;
					}
				}
			}
			catch(Exception ex) {
				Console.WriteLine("讀取全部設定錯誤: " + ex.Message);
			}

			return result;
		}
	}
}
