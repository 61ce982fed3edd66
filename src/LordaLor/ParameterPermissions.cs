using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace LordaLor
{
	/// <summary>
	/// Represents a list of permissions for various parameters, which specify whether these parameters can be read / written.
	/// Permissions dictate which parameters are visible to a user via the API, as well as their respective access rights.
	/// </summary>
	internal class ParameterPermissions
	{
		// Holds a dictionary with permissions for parameters that Manikin Control API can access, specifically read / write permissions.
		// This data is extracted from embedded encrypted data and is hidden from the user.
		private Dictionary<string, ParameterPermission> whiteList = new Dictionary<string, ParameterPermission>();

		/// <summary>
		/// Holds a dictionary of parameter names the Manikin server understands vs. name used by this API.
		/// </summary>
		public Dictionary<string, string> NameMap { get; private set; }

		/// <summary>
		/// Constructor.
		/// </summary>
		public ParameterPermissions()
		{
			NameMap = new Dictionary<string, string>();

			try
			{
				// Decrypt byte data into an XML string.
				ProtectedFile file = new ProtectedFile();
				string decodedData;
				// The permission list ships embedded as encrypted bytes and only exists as XML
				// after this call.
				file.DecryptData(ParameterPermissionsData.Data, out decodedData);

				// Load XML data into XML document.
				XmlDocument doc = new XmlDocument();
				StringReader reader = new StringReader(decodedData);
				doc.Load(reader);
				reader.Close();

				// Parse XML data to extract information about parameter permissions.
				ParseWhiteList(doc);
			}
			catch (Exception e)
			{
				// Any failure here is rethrown as a ManikinException carrying only the original
				// message: decryption, XML loading, a missing element or duplicate entries. A
				// duplicate report from ParseWhiteList gets this prefix too.
				throw new ManikinException("Unable to decrypt the parameter permissions: " + e.Message);
			}
		}

		/// <summary>
		/// Parses XML data to obtain information about white list of all parameters and their access rights.
		/// </summary>
		private void ParseWhiteList(XmlDocument doc)
		{
			// Names accepted so far. A later entry with the same name is treated as a duplicate.
			List<string> names = new List<string>();
			// Only the first ParameterPermissions element is read. A document without one fails,
			// and the failure surfaces through the constructor's catch.
			List<string> duplicateNames = new List<string>();

			// Iterate over all parameter elements and set their respective access rights accordingly.
			foreach (XmlNode node in doc.GetElementsByTagName("ParameterPermissions")[0].ChildNodes)
			{
				// Skips comments, whitespace and other non-element children.
				if (node.NodeType == XmlNodeType.Element)
				{
					XmlAttribute nameAttribute = node.Attributes["name"];
					XmlAttribute mapNameAttribute = node.Attributes["nameonserver"];

					XmlAttribute writeAttribute = node.Attributes["write"];
					XmlAttribute readAttribute = node.Attributes["read"];

					if (mapNameAttribute == null)
					{
						// Without nameonserver the server name equals the API name and no NameMap
						// entry is made.
						mapNameAttribute = nameAttribute;
					}
					else
					{
						// A server name matching an already accepted API name marks the entry as a
						// duplicate and skips it entirely.
						if (names.Contains(mapNameAttribute.Value))
						{
							duplicateNames.Add(mapNameAttribute.Value);
							continue;
						}

						// Dictionary.Add throws if this API name was mapped before. That exception
						// reaches the constructor's catch.
						NameMap.Add(nameAttribute.Value, mapNameAttribute.Value);
					}

					if (names.Contains(nameAttribute.Value))
					{
						duplicateNames.Add(nameAttribute.Value);
						// Duplicates are collected, not thrown at once, so the final message lists
						// all of them.
						continue;
					}

					names.Add(nameAttribute.Value);

					ParameterPermission parameterAccess = ParameterPermission.None;

					// Only the exact text "1" grants a right. A missing attribute or any other
					// value leaves it off.
					if (writeAttribute != null && writeAttribute.Value == "1") parameterAccess |= ParameterPermission.Write;
					if (readAttribute != null && readAttribute.Value == "1") parameterAccess |= ParameterPermission.Read;

					// Entries with neither right are not stored, which GetParameterPermissions
					// reports as None anyway.
					if (parameterAccess != ParameterPermission.None) whiteList[nameAttribute.Value] = parameterAccess;
				}
			}

			// Thrown after the whole list is scanned, e.g. "File contains duplicate entries for
			// parameter(s) A, B".
			if (duplicateNames.Count > 0) throw new ManikinException("File contains duplicate entries for parameter(s) " + String.Join(", ", duplicateNames.ToArray()));
		}

		/// <summary>
		/// Returns parameter's name which is used on the server side.
		/// </summary>
		public string GetNameOnServer(string name)
		{
			string mappedName;

			// Names without a mapping are passed to the server unchanged.
			if (NameMap.TryGetValue(name, out mappedName)) return mappedName;

			return name;
		}

		/// <summary>
		/// Returns permissions for a given parameter.
		/// </summary>
		public ParameterPermission GetParameterPermissions(string name)
		{
			ParameterPermission permissions;

			// Any name not in the list, or listed with no rights, gets None.
			if (whiteList.TryGetValue(name, out permissions)) return permissions;

			return ParameterPermission.None;
		}

		/// <summary>
		/// Returns a list of parameters and their permissions.
		/// </summary>
		public Dictionary<string, ParameterPermission> GetParameterListCopy()
		{
			// Callers get their own dictionary. Changing it does not alter the permissions held
			// here.
			return new Dictionary<string, ParameterPermission>(whiteList);
		}
	}
}
