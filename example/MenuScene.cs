/*
 * Builds the menu scene and returns the pieces that Program presses and reads. Each root starts
 * inactive from Scene.Make and is filled in, and Scene.Load at the end activates only the UI root,
 * the debug console and the fade, so their Awake runs with every field already set. The prefab
 * holder and the info panel stay inactive. Both pickers are made the same way in Picker. Each
 * picker then gets its labels and arrows wired back to it after the arrow buttons exist, because
 * those buttons take the picker's handlers.
 */
using UnityEngine;

/// <summary>
/// The menus: the UI root with the dancer and stage pickers and their arrows, the shop list and the
/// support button; the debug buttons; the shop item prefab; the info screen, closed; the fade.
/// </summary>
public class MenuScene
{
	public UIManager uiManager;
	public ScrollBanner dancerPicker;
	public ScrollBanner stagePicker;
	public UILabel dancerName;
	public UILabel genreName;
	public UISprite stageImage;
	public UILabel stageName;
	public GameObject dancerNext;
	public GameObject dancerPrev;
	public GameObject stageNext;
	public GameObject stagePrev;
	public ShopScrollView shop;
	public UIInfo info;
	public Fade fade;

	public static MenuScene Build()
	{
		var scene = new MenuScene();
		// UIManager declares no RequireComponent, so the AudioSource that its PlaySelectSE looks
		// up is added here beside it.
		GameObject root = Scene.Make("UI Root", null, typeof(UIRoot), typeof(AudioSource), typeof(UIManager));
		scene.uiManager = root.GetComponent<UIManager>();
		// 4410 samples at 44100 Hz make a 0.1-second clip, and no samples are ever written into
		// it.
		scene.uiManager.selectSE = AudioClip.Create("select", 4410, 1, 44100, false);

		scene.dancerName = Scene.Add<UILabel>("DancerName", root.transform);
		scene.genreName = Scene.Add<UILabel>("GenreName", root.transform);
		scene.dancerPicker = Picker("Dancer", root);
		// The arrows are made after the picker because each button stores the picker's OnClickNext
		// or OnClickPrev as its click handler.
		scene.dancerNext = Scene.Button("DancerNext", root.transform, scene.dancerPicker.OnClickNext);
		scene.dancerNext.AddComponent<RepeatButton>();
		scene.dancerPrev = Scene.Button("DancerPrev", root.transform, scene.dancerPicker.OnClickPrev);
		scene.dancerPicker.dancerNameTxt = scene.dancerName;
		scene.dancerPicker.genreNameTxt = scene.genreName;
		scene.dancerPicker.dancerNextButton = scene.dancerNext;
		scene.dancerPicker.dancerPrevButton = scene.dancerPrev;

		scene.stageImage = Scene.Add<UISprite>("StageImage", root.transform);
		scene.stageName = Scene.Add<UILabel>("StageName", root.transform);
		scene.stagePicker = Picker("Stage", root);
		scene.stageNext = Scene.Button("StageNext", root.transform, scene.stagePicker.OnClickNext);
		scene.stagePrev = Scene.Button("StagePrev", root.transform, scene.stagePicker.OnClickPrev);
		scene.stagePicker.stageImageSprite = scene.stageImage.gameObject;
		scene.stagePicker.stageNameTxt = scene.stageName;
		scene.stagePicker.stageNextButton = scene.stageNext;
		scene.stagePicker.stagePrevButton = scene.stagePrev;

		// This root is never passed to Scene.Load, so the shop item template under it never wakes.
		// GameObject.Find, which needs an object active in the hierarchy, never returns it either.
		GameObject prefabs = Scene.Make("Prefabs", null);
		GameObject item = Scene.Make("ShopItem", prefabs.transform);
		scene.shop = Scene.Add<ShopScrollView>("Shop", root.transform);
		scene.shop.itemObj = item;
		scene.shop.charNameLabel = Scene.Add<UILabel>("Name", item.transform);
		scene.shop.charImageSprite = Scene.Add<UISprite>("Image", item.transform);
		scene.shop.itemNameList = new string[] { "Summer Outfit", "Stage Light", "Encore Pack" };
		scene.shop.itemImageList = new string[] { "shop_outfit", "shop_light", "shop_encore" };

		var browser = Scene.Add<OpenBrowser>("SupportButton", root.transform);
		browser.gameObject.AddComponent<UIButton>().onClick = browser.click_href;
		GameObject console = Scene.Make("Console", null, typeof(GUIConsoleTest));

		// This root is left out of Scene.Load, so the panel and its eight buttons start inactive.
		// Scene.Press cannot find those buttons until Program activates the panel.
		scene.info = Scene.Add<UIInfo>("Info", null);
		Transform panel = scene.info.transform;
		Scene.Button("CloseButton", panel, scene.info.click_closeButton);
		Scene.Button("PrivacyPolicyButton", panel, scene.info.click_privacypolicy);
		Scene.Button("MessageButton", panel, scene.info.click_message);
		Scene.Button("HowToButton", panel, scene.info.click_howto);
		Scene.Button("OthersButton", panel, scene.info.click_others);
		Scene.Button("FAQButton", panel, scene.info.click_FAQ);
		Scene.Button("CopyrightButton", panel, scene.info.click_copyright);
		Scene.Button("BackButton", panel, scene.info.click_backInfo);
		scene.fade = Scene.Add<Fade>("Fade", null);

		// Activating these three roots runs Awake for everything under them, while Prefabs and
		// Info stay inactive.
		Scene.Load(root, console, scene.fade.gameObject);
		return scene;
	}

	/// <summary>A picker named "Dancer_ScrollView" or "Stage_ScrollView", its banner template beside it.</summary>
	static ScrollBanner Picker(string kind, GameObject root)
	{
		GameObject banner = Scene.Make(kind + "_Banner", root.transform, typeof(UISprite));
		GameObject view = Scene.Make(kind + "_ScrollView", root.transform, typeof(UIGrid), typeof(UICenterOnChild));
		// This is set before the picker wakes. With 300, the grid lays the active banners at x 0,
		// 300, 600 and so on whenever it repositions.
		view.GetComponent<UIGrid>().cellWidth = 300;
		var picker = view.AddComponent<ScrollBanner>();
		picker.uiRoot = root.GetComponent<UIRoot>();
		picker.bannerObj = banner;
		return picker;
	}
}
