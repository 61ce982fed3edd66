/*
 * Builds two lookups from XML text that Decryptor.TryDecrypt first produces from embedded
 * configuration. ManikinParameterMap reads a parameter descriptor whose elements carry Name,
 * optional Alias, Write and Read attributes into a name-to-alias map and a per-name permission
 * map. StringTable takes a name-to-alias dictionary, such as the one GetNameMap returns, inverts
 * it, and reads a second XML document of descriptions stored under the ordinary names.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using LordaLor;

namespace KeyVerification {
	/// <summary>
	/// Maps manikin parameter names to their descriptions, read from the embedded alias configuration.
	/// </summary>
	class StringTable {
		private Dictionary<string, string> paramAliasesDict,
			paramAliasesReversed;
		private Dictionary<string, string> descriptionsDict
			= new Dictionary<string, string>();
		/// <summary>
		/// Inverting the map lets description entries written under an alias be stored under the
		/// ordinary name; two names sharing one alias make Add throw ArgumentException here.
		/// </summary>
		public StringTable(Dictionary<string, string> paramAliasesDict) {
			this.paramAliasesDict = paramAliasesDict;
			this.paramAliasesReversed = new Dictionary<string, string>();
			foreach (var kvp in paramAliasesDict) {
				this.paramAliasesReversed.Add(kvp.Value, kvp.Key);
			}
			string appParamsCfgXml;
			new Decryptor().TryDecrypt(ParameterAliasConstants.Descriptions, out appParamsCfgXml);

			//and load it into doc  
			XmlDocument doc = new XmlDocument();
			var sr = new System.IO.StringReader(appParamsCfgXml);
			doc.Load(sr);
			sr.Close();

			this._LoadParams(doc);
		}
		/// <summary>
		/// Reads the children of the first element with the configured root tag. Example: with
		/// reversed map {B: A}, a child naming B is stored as A and a child naming C stays C; a
		/// second child resolving to the same key makes Add throw.
		/// </summary>
		private void _LoadParams(XmlDocument doc) {
			// Load Parms
			foreach (XmlNode node in doc.GetElementsByTagName(My.Resources.strParamAliasesRootName)[0].ChildNodes) {
				var ordinaryParamNameAttribute = node.Attributes[My.Resources.strParamAliasesChildName];
				var value = node.Attributes[My.Resources.strAttributeValue];

				string ordinaryParamName;
				if (!this.paramAliasesReversed.TryGetValue(ordinaryParamNameAttribute.Value,
					out ordinaryParamName)) {
					ordinaryParamName = ordinaryParamNameAttribute.Value;
				}
				this.descriptionsDict.Add(ordinaryParamName, value.Value);
			}
		}
		/// <summary>
		/// Returns null for a parameter with no description, since TryGetValue leaves the out value
		/// at its default.
		/// </summary>
		public string Lookup(string param) {
			string description;
			this.descriptionsDict.TryGetValue(param, out description);
			return description;
		}
	}
	internal class ParameterAliasConstants {
		public static string Descriptions = My.Resources.strParamAliases;
	}
	class ManikinParameterMap {
		private Dictionary<string, string> paramAliasesDict;
		/// <summary>
		/// Returns the live dictionary rather than a copy, so callers share the map;
		/// GetPermissions, by contrast, returns a copy.
		/// </summary>
		public Dictionary<string, string> GetNameMap() {
			return this.paramAliasesDict;
		}
		private Dictionary<string, ParameterPermission> paramPermissionsDict
			= new Dictionary<string, ParameterPermission>();
		/// <summary>
		/// Any failure, including the duplicate check in LoadParameters, is rethrown as a
		/// ManikinException whose message carries only the original message text.
		/// </summary>
		public ManikinParameterMap() {
			paramAliasesDict = new Dictionary<string, string>();
			try {
				string xmlParameters;
				new Decryptor().TryDecrypt(ParameterConstants.Descriptor, out xmlParameters);
				XmlDocument parameterDescriptor = new XmlDocument();
				StringReader sr = new StringReader(xmlParameters);
				parameterDescriptor.Load(sr);
				sr.Close();
				this.LoadParameters(parameterDescriptor);
			}
			catch (System.Exception ex) {
				throw new ManikinException("Failed reading parameter descriptor: " + ex.Message);
			}
		}
		private void LoadParameters(XmlDocument parameterDescriptor) {
			var parameters = new List<string>();
			var duplicates = new List<string>();
			XmlNodeList listIDs = parameterDescriptor.GetElementsByTagName("ParameterDescriptor");
			XmlNodeList nodes = listIDs[0].ChildNodes;
			foreach (XmlNode node in nodes) {
				if (node.NodeType == XmlNodeType.Element) {
					XmlAttribute nameAttribute = node.Attributes["Name"];
					XmlAttribute aliasAttribute = node.Attributes["Alias"];
					XmlAttribute writeAttribute = node.Attributes["Write"];
					XmlAttribute readAttribute = node.Attributes["Read"];
					// Without an Alias the name serves as the alias and no map entry is added; an
					// alias equal to an earlier Name is recorded as a duplicate and its element
					// skipped.
					if (aliasAttribute == null) {
						aliasAttribute = nameAttribute;
					}
					else {// Check for duplicates in Alias
						if (parameters.Contains(aliasAttribute.Value)) {
							duplicates.Add(aliasAttribute.Value);
							continue;
						}
						paramAliasesDict.Add(nameAttribute.Value, aliasAttribute.Value);
					}
					// Check for duplicates in Name
					if (parameters.Contains(nameAttribute.Value)) {
						duplicates.Add(nameAttribute.Value);
						continue;
					}
					else {
						parameters.Add(nameAttribute.Value);
					}
					// Write="true" sets Write and Read="true" adds Read, so both give Write |
					// Read; a parameter with neither gets no entry, and GetPermission reports it
					// as None.
					ParameterPermission parameterPermission = ParameterPermission.None;
					if (writeAttribute != null && writeAttribute.Value == "true") {
						parameterPermission = ParameterPermission.Write;
					}
					if (readAttribute != null && readAttribute.Value == "true") {
						parameterPermission |= ParameterPermission.Read;
					}
					if (parameterPermission != ParameterPermission.None) {
						this.paramPermissionsDict[nameAttribute.Value] = parameterPermission;
					}
				}
			}
			// Duplicates are gathered over the whole descriptor before throwing, so one message
			// lists them all.
			if (duplicates.Count > 0) {
				throw new ManikinException("Parameter descriptor contains duplicate entries for " +
					String.Join(", ", duplicates.ToArray()));
			}
		}
		public string Translate(string name) {
			String alias;
			if (this.GetNameMap().TryGetValue(name, out alias)) {
				return alias;
			}
			return name;
		}
		/// <summary>
		/// Keys in the permission map are Name attribute values.
		/// </summary>
		public ParameterPermission GetPermission(string alias) {
			ParameterPermission parameterPermission;
			if (this.paramPermissionsDict.TryGetValue(alias, out parameterPermission)) {
				return parameterPermission;
			}
			return ParameterPermission.None;
		}
		public Dictionary<string, ParameterPermission> GetPermissions() {
			return new Dictionary<string, ParameterPermission>(this.paramPermissionsDict);
		}
	}
}
