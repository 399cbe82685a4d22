using System.Collections.Generic;

/// <summary>
/// Static key/value store for settings, kept in memory and persisted as one XML file with an
/// element per type bucket.
/// </summary>
public static class Session
{
	#region Fields

	/// <summary>
	/// Every value is stored as a string in all five buckets; typed getters parse on read and fall
	/// back to the caller's default.
	/// </summary>
	static Dictionary<string, string> sessionData = new Dictionary<string, string>(); 
	static Dictionary<string, string> boolData = new Dictionary<string, string>();
	static Dictionary<string, string> intData = new Dictionary<string, string>();
	static Dictionary<string, string> floatData = new Dictionary<string, string>();
	static Dictionary<string, string> stringData = new Dictionary<string, string>();

	#endregion

	#region Methods

	public static string GetSessionInfo(string id, string defaultValue = "")
	{
		return GetData(id, SessionDataType.Session, defaultValue);
	}

	public static string GetString(string id, string defaultValue = "")
	{
		return GetData(id, SessionDataType.String, defaultValue);
	}

	public static bool GetBool(string id, bool defaultValue = false)
	{
		// The default is also written into the store as text, so a missing key reads back as that
		// default and is saved next time.
		return GetData(id, SessionDataType.Bool, defaultValue.ToString()).ToBool(defaultValue);
	}

	public static int GetInt(string id, int defaultValue = 0)
	{
		return GetData(id, SessionDataType.Int, defaultValue.ToString()).ToInt(defaultValue);
	}

	public static float GetFloat(string id, float defaultValue = 0f)
	{
		return GetData(id, SessionDataType.Float, defaultValue.ToString()).ToFloat(defaultValue);
	}

	public static void SetSessionInfo(string id, string value)
	{
		SetData(id, SessionDataType.Session, value);
	}

	public static void SetString(string id, string value)
	{
		SetData(id, SessionDataType.String, value);
	}

	public static void SetBool(string id, bool value)
	{
		SetData(id, SessionDataType.Bool, value.ToString());
	}

	public static void SetInt(string id, int value)
	{
		SetData(id, SessionDataType.Int, value.ToString());
	}

	public static void SetFloat(string id, float value)
	{
		SetData(id, SessionDataType.Float, value.ToString());
	}

	/// <summary>
	/// Writes every bucket as attributes of its own child element under the root, so keys must be
	/// valid XML attribute names or SetAttribute throws.
	/// </summary>
	public static void SaveSession()
	{
		if (!System.IO.Directory.Exists(SessionUtility.SaveDirectory))
		{
			System.IO.Directory.CreateDirectory(SessionUtility.SaveDirectory);
		}

		// create XML document
		var doc = new System.Xml.XmlDocument();
		var save = doc.CreateElement(SessionUtility.ELE_SAVE);
		doc.AppendChild(save);

		// session data
		var session = doc.CreateElement(SessionUtility.ELE_SESSION);
		foreach (var key in sessionData.Keys)
		{
			session.SetAttribute(key, sessionData[key]);
		}
		doc.DocumentElement.AppendChild(session);

		// string data
		var strings = doc.CreateElement(SessionUtility.ELE_STRINGS);
		foreach (var key in stringData.Keys)
		{
			strings.SetAttribute(key, stringData[key]);
		}
		doc.DocumentElement.AppendChild(strings);

		// boolean data
		var bools = doc.CreateElement(SessionUtility.ELE_BOOLS);
		foreach (var key in boolData.Keys)
		{
			bools.SetAttribute(key, boolData[key]);
		}
		doc.DocumentElement.AppendChild(bools);

		// int data
		var ints = doc.CreateElement(SessionUtility.ELE_INTS);
		foreach (var key in intData.Keys)
		{
			ints.SetAttribute(key, intData[key]);
		}
		doc.DocumentElement.AppendChild(ints);

		// float data
		var floats = doc.CreateElement(SessionUtility.ELE_FLOATS);
		foreach (var key in floatData.Keys)
		{
			floats.SetAttribute(key, floatData[key]);
		}
		doc.DocumentElement.AppendChild(floats);

		// Overwrites any existing save file whole; nothing is merged with what was on disk.
		doc.Save(SessionUtility.SaveFile);
	}

	public static void LoadSession()
	{
		// Clearing first means a load replaces in-memory values instead of merging, so unsaved Set
		// calls are lost.
		ClearSession();

		// open our save document
		var doc = new System.Xml.XmlDocument();
		doc.XmlResolver = null;

		// With no file yet, an empty save is written first so the Load below has something to
		// read.
		if (!System.IO.File.Exists(SessionUtility.SaveFile))
		{
			SaveSession();
		}

		doc.Load(SessionUtility.SaveFile);

		var save = doc.DocumentElement;
		if (save != null)
		{
			// Assumes every child of the root is an element; a comment or text node there would
			// fail this cast.
			foreach (System.Xml.XmlElement ele in save.ChildNodes)
			{
				// Elements with unknown names are skipped, and a repeated attribute name within a
				// bucket keeps the last value read.
				switch (ele.Name)
				{
					case SessionUtility.ELE_SESSION:
						for (var i = 0; i < ele.Attributes.Count; i++)
						{
							sessionData[ele.Attributes[i].Name] = ele.Attributes[i].Value;
						}
						break;
					case SessionUtility.ELE_STRINGS:
						for (var i = 0; i < ele.Attributes.Count; i++)
						{
							stringData[ele.Attributes[i].Name] = ele.Attributes[i].Value;
						}
						break;
					case SessionUtility.ELE_BOOLS:
						for (var i = 0; i < ele.Attributes.Count; i++)
						{
							boolData[ele.Attributes[i].Name] = ele.Attributes[i].Value;
						}
						break;
					case SessionUtility.ELE_INTS:
						for (var i = 0; i < ele.Attributes.Count; i++)
						{
							intData[ele.Attributes[i].Name] = ele.Attributes[i].Value;
						}
						break;
					case SessionUtility.ELE_FLOATS:
						for (var i = 0; i < ele.Attributes.Count; i++)
						{
							floatData[ele.Attributes[i].Name] = ele.Attributes[i].Value;
						}
						break;
				}
			}
		}
	}

	public static void ClearSession()
	{
		sessionData.Clear();
		stringData.Clear();
		boolData.Clear();
		intData.Clear();
		floatData.Clear();
	}

	/// <summary>
	/// A missing key is inserted with the default before returning, so reads add entries that
	/// SaveSession then writes out.
	/// </summary>
	static string GetData(string id, SessionDataType type, string defaultValue = "")
	{
		var output = string.Empty;
		switch (type)
		{
			case SessionDataType.Session:
				if (!sessionData.ContainsKey(id))
				{
					sessionData[id] = defaultValue;
				}
				output = sessionData[id];
				break;
			case SessionDataType.String:
				if (!stringData.ContainsKey(id))
				{
					stringData[id] = defaultValue;
				}
				output = stringData[id];
				break;
			case SessionDataType.Bool:
				if (!boolData.ContainsKey(id))
				{
					boolData[id] = defaultValue;
				}
				output = boolData[id];
				break;
			case SessionDataType.Int:
				if (!intData.ContainsKey(id))
				{
					intData[id] = defaultValue;
				}
				output = intData[id];
				break;
			case SessionDataType.Float:
				if (!floatData.ContainsKey(id))
				{
					floatData[id] = defaultValue;
				}
				output = floatData[id];
				break;
		}
		return output;
	}

	static void SetData(string id, SessionDataType type, string value)
	{
		switch (type)
		{
			case SessionDataType.Session:
				sessionData[id] = value;
				break;
			case SessionDataType.String:
				stringData[id] = value;
				break;
			case SessionDataType.Bool:
				boolData[id] = value;
				break;
			case SessionDataType.Int:
				intData[id] = value;
				break;
			case SessionDataType.Float:
				floatData[id] = value;
				break;
		}
	}

	#endregion
}
