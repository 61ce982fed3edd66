/*
 * Builds a lookup from API parameter names to descriptions: the constructor inverts the name map,
 * gets XML text from DecryptData, and ParseData fills the table GetDescription reads.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace LordaLor
{
	/// <summary>
	/// Helper class to contain the mapping between name on server and name in the API,
	/// and the description for the parameter.
	/// </summary>
	class ModelParameterDocumentation
	{
		private Dictionary<String, String> namemap;
		/// <summary>
		/// Maps server names back to API names; Add throws if two API names share one server name.
		/// </summary>
		private Dictionary<String, String> invertednamemap;
		private Dictionary<String, String> documentation = new Dictionary<string, string>();
		
		public ModelParameterDocumentation(Dictionary<String, String> namemap)
		{
			this.namemap = namemap;
			invertednamemap = new Dictionary<string, string>();
			foreach (KeyValuePair<String, String> kv in namemap)
				invertednamemap.Add(kv.Value, kv.Key);
			string parameterdocumentation;
			ProtectedFile decryptor = new ProtectedFile();
			decryptor.DecryptData(ModelParameterDocumentationData.Data, out parameterdocumentation);
			XmlDocument doc = new XmlDocument();
			System.IO.StringReader sr = new System.IO.StringReader(parameterdocumentation);
			doc.Load(sr);
			sr.Close();
			
			ParseData(doc);
		}
		
		private void ParseData(XmlDocument doc)
		{
			// Only the first Parameters element is read; each child must carry nameonserver and
			// description attributes.
			foreach (XmlNode modelnode in doc.GetElementsByTagName("Parameters")[0].ChildNodes) {
				
				XmlAttribute nameonserver = modelnode.Attributes["nameonserver"];
				XmlAttribute description = modelnode.Attributes["description"];
				
				String nameonapi;
				// A server name with no mapping is kept as its own key, so "x" stays "x".
				if (!invertednamemap.TryGetValue(nameonserver.Value, out nameonapi)) {
					nameonapi = nameonserver.Value;
				}
				// Add throws if two nodes resolve to the same API name.
				documentation.Add(nameonapi, description.Value);
			}
		}
		
		public String GetDescription(String name)
		{
			String description;
        	// An unknown name leaves description null, and null is returned.
        	documentation.TryGetValue(name, out description);
			return description;
		}
	}
}
