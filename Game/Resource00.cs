using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

/// <summary>
/// The game's data file, Resources/Resource00: tables of entries by key, each entry a set of named
/// texts. Loaded once, on first use.
/// </summary>
public class Resource00
{
	static Resource00 mInstance;
	Dictionary<string, Dictionary<string, Dictionary<string, string>>> mTables;

	public static Resource00 sharedInstance {
		get {
			if (mInstance == null) {
				mInstance = new Resource00();
			}
			return mInstance;
		}
	}

	Resource00()
	{
		TextAsset asset = Resources.Load<TextAsset>("Resource00");
		mTables = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, Dictionary<string, string>>>>(asset.text);
	}

	public Dictionary<string, string> getResourceDictionary(string table, string key)
	{
		return mTables[table][key];
	}

	/// <summary>The table's keys in the file's order.</summary>
	public ICollection getResourceKeys(string table)
	{
		return mTables[table].Keys;
	}
}
