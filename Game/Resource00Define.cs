/// <summary>
/// Table and field names of the game's data file.
/// </summary>
public class Resource00Define
{
	public const string RESOURCE_CHARACTER = "character";
	public const string RESOURCE_DANCE = "dance";
	public const string RESOURCE_STAGE = "stage";

	public const string CHARACTER_SELECT_IMAGE = "select_image";
	public const string CHARACTER_DANCE_NAME = "dance_name";
	public const string STAGE_SELECT_IMAGE = "select_image";
	public const string STAGE_SELECT_IMAGE_SUB = "select_image_sub";

	/// <summary>
	/// The text field for a language, "text_ja-jp" for "ja-jp".
	/// </summary>
	public static string TEXT(string lang)
	{
		return "text_" + lang;
	}
}
