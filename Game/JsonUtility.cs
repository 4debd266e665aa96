using System.Collections.Generic;

public class JsonUtility
{
	/// <summary>
	/// One property of an entry of the data file.
	/// </summary>
	public static object GetProperty(Dictionary<string, string> data, string name)
	{
		return data[name];
	}
}
