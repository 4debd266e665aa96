using System.Collections;

public class Resource00Util
{
	/// <summary>
	/// The character keys in the data's order, one banner each.
	/// </summary>
	public static ArrayList CreateCharacterSelectArray()
	{
		return new ArrayList(Resource00.sharedInstance.getResourceKeys(Resource00Define.RESOURCE_CHARACTER));
	}

	public static ArrayList CreateStageSelectArray()
	{
		return new ArrayList(Resource00.sharedInstance.getResourceKeys(Resource00Define.RESOURCE_STAGE));
	}
}
