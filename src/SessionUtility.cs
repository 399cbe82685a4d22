/// <summary>
/// Names of the XML elements and setting keys, plus the save file location.
/// </summary>
public static class SessionUtility
{
	#region Constants

	public const string ELE_SAVE = "save";
	public const string ELE_SESSION = "session";
	public const string ELE_STRINGS = "strings";
	public const string ELE_BOOLS = "bools";
	public const string ELE_INTS = "ints";
	public const string ELE_FLOATS = "floats";

	public const string BOOL_SOVIET_MODE = "soviet-mode";

	public const string FLOAT_MUSIC_VOLUME = "float-music-volume";
	public const string FLOAT_SFX_VOLUME = "float-sfx-volume";

	const string SaveDirectoryName = "Saves";
	const string SaveFileName = "save";

	#endregion

	#region Properties

	public static string SaveDirectory
	{
		get { return System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, SaveDirectoryName); }
	}

	/// <summary>
	/// Creates the save directory on first access, so reading this property can touch the disk.
	/// </summary>
	public static string SaveFile
	{
		get 
		{
			if (!System.IO.Directory.Exists(SaveDirectory))
			{
				System.IO.Directory.CreateDirectory(SaveDirectory);
			}

			// The search pattern has no wildcards, so it returns at most the one exact file; an
			// empty result still yields the full path to be created.
			var files = System.IO.Directory.GetFiles(SaveDirectory, SaveFileName + ".txt");
			if (files.Length == 0)
			{
				return System.IO.Path.Combine(SaveDirectory, SaveFileName + ".txt");
			}

			return files[0];
		}
	}
	#endregion
}
