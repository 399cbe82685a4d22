public static class CommonExtensions
{
	public static float ToFloat(this int value)
	{
		return value;
	}

	public static int ToInt(this float value)
	{
		return (int)value;
	}

	/// <summary>
	/// Unparseable or null text returns defaultValue instead of throwing.
	/// </summary>
	public static int ToInt(this string s, int defaultValue = 0)
	{
		int value = 0;
		if(int.TryParse(s, out value))
		{
			return value;
		}
		return defaultValue;
	}

	/// <summary>
	/// Parsing uses the current culture, as does the float ToString used when saving.
	/// </summary>
	public static float ToFloat(this string s, float defaultValue = 0f)
	{
		float value = 0f;
		if(float.TryParse(s, out value))
		{
			return value;
		}
		return defaultValue;
	}

	public static bool ToBool(this string s, bool defaultValue = false)
	{
		bool value = false;
		if(bool.TryParse(s, out value))
		{
			return value;
		}
		return defaultValue;
	}
}
