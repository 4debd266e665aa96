/*
 * Tests for the menu scene built by MenuScene.Build, one fresh scene per test. Each test runs
 * frames and presses or clicks, then checks the dancer, stage and shop lists, the static
 * selections on UIManager and GAManager, and the lines printed to the captured console. Console
 * checks compare or count substrings of the captured output. Counts use Split, where n matches
 * give n + 1 pieces.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	readonly MenuScene menu;

	public MenuTests()
	{
		// The base constructor runs first, so the scene is already empty and output is captured
		// before the menu is built.
		menu = MenuScene.Build();
	}

	[Fact]
	public void DebugButtonsLogAtTheirLevelWithTheSharedCounter()
	{
		Scene.Frames(1);
		foreach (int y in new int[] { 50, 150, 250, 350, 450 }) {
			Host.Click(Screen.width - 50, y);
			Scene.Frames(1);
		}
		Host.Click(10, 50);
		Scene.Frames(1);
		Assert.Equal(new string[] { "Log: Log:0", "Warning: Log:1", "Error: Log:2", "Exception: System.Exception: Exception of type 'System.Exception' was thrown." },
			output.ToString().Replace("PlayOneShot: select\n", "").TrimEnd().Split('\n'));
	}

	[Fact]
	public void SupportButtonOpensTheSite()
	{
		Scene.Press("SupportButton");
		Assert.Equal("https://info.example/", Application.openedURL);
	}

	[Fact]
	public void HoldingTheNextArrowMovesOnEvery26FramesUntilReleased()
	{
		Scene.Frames(11);
		// true holds the arrow down. After 11 frames to settle, 25 held frames leave the page at 0
		// and the 26th moves it to 1. false releases it, and the next 60 frames move nothing.
		menu.dancerNext.SendMessage("OnPress", true);
		Scene.Frames(25);
		Assert.Equal(0, menu.dancerPicker.nowBanner);
		Scene.Frames(1);
		Assert.Equal(1, menu.dancerPicker.nowBanner);
		menu.dancerNext.SendMessage("OnPress", false);
		Scene.Frames(60);
		Assert.Equal(1, menu.dancerPicker.nowBanner);
	}

	void AssertDancer(int banner, string key, string name, string genre)
	{
		// The chosen banner's sprite has depth 10 and the others 2. For example, banner 1 expects
		// {2, 10, 2}.
		Assert.Equal(new int[] { banner == 0 ? 10 : 2, banner == 1 ? 10 : 2, banner == 2 ? 10 : 2 },
			System.Array.ConvertAll(menu.dancerPicker.GetComponentsInChildren<UISprite>(), s => s.depth));
		Assert.Equal(key, UIManager.dancerName);
		Assert.Equal(banner, menu.uiManager.dancerBannerNum);
		Assert.Equal("Banner" + banner, UIManager.dancerBanner.name);
		Assert.Equal(name, menu.dancerName.text);
		Assert.Equal(genre, menu.genreName.text);
		// The previous arrow is hidden on the first page and the next arrow on the last, which is
		// page 2.
		Assert.Equal(banner != 0, menu.dancerPrev.activeSelf);
		Assert.Equal(banner != 2, menu.dancerNext.activeSelf);
	}

	[Fact]
	public void DancerPickerShowsEachCharacterAndSelectsByArrowsAndDrag()
	{
		Scene.Frames(1);
		Assert.Equal(new string[] { "select_chara01@2x", "select_chara02@2x", "select_chara03@2x" },
			System.Array.ConvertAll(menu.dancerPicker.GetComponentsInChildren<UISprite>(), s => s.spriteName));
		AssertDancer(0, "chara01", "アオイ", "ポップ");
		Scene.Press("DancerNext");
		AssertDancer(1, "chara02", "ヒナタ", "ヒップホップ");
		Scene.Press("DancerPrev");
		AssertDancer(0, "chara01", "アオイ", "ポップ");
		// Split gives 5 pieces here, so the select sound was printed exactly 4 times.
		Assert.Equal(4, output.ToString().Split("PlayOneShot: select").Length - 1);

		// A drag is only taken once the picker has settled, ten frames on.
		menu.dancerPicker.transform.localPosition = new Vector3(-590, 0, 0);
		menu.dancerPicker.GetComponent<UICenterOnChild>().Recenter();
		Assert.Equal(0, menu.dancerPicker.nowBanner);
		Scene.Frames(10);
		menu.dancerPicker.transform.localPosition = new Vector3(-590, 0, 0);
		menu.dancerPicker.GetComponent<UICenterOnChild>().Recenter();
		AssertDancer(2, "chara03", "ミオ", "ジャズ");
	}

	[Fact]
	public void DancerPickerWrapsAtBothEndsWithArrowsMatchingThePage()
	{
		Scene.Frames(1);
		// From page 0, Prev wraps to the last page. From there, Next wraps back to page 0.
		menu.dancerPicker.OnClickPrev();
		AssertDancer(2, "chara03", "ミオ", "ジャズ");
		menu.dancerPicker.OnClickNext();
		AssertDancer(0, "chara01", "アオイ", "ポップ");
	}

	[Fact]
	public void StagePickerOpensOnTheNamedStageAndMovesOn()
	{
		Scene.Frames(1);
		Assert.Equal("beach", UIManager.stageName);
		Assert.Equal("sub_beach@2x", menu.stageImage.spriteName);
		Assert.False(menu.stagePicker.bannerObj.activeSelf);
		// city is page 1. The next press reaches hall, page 2, the last page, so the next arrow
		// hides.
		menu.stagePicker.CreateTable("city");
		Assert.Equal("city", UIManager.stageName);
		Assert.Equal(1, menu.uiManager.stageBannerNum);
		Assert.Equal("シティ", menu.stageName.text);
		Assert.Equal("sub_city@2x", menu.stageImage.spriteName);
		Scene.Press("StageNext");
		Assert.Equal("hall", UIManager.stageName);
		Assert.Equal(2, menu.uiManager.stageBannerNum);
		Assert.False(menu.stageNext.activeSelf);
	}

	[Fact]
	public void CreateTableWithAnUnknownKeyKeepsThePageAndRebuildsTheBanners()
	{
		Scene.Frames(1);
		menu.stagePicker.CreateTable("city");
		menu.stagePicker.CreateTable("moon");
		Assert.Equal("city", menu.stagePicker.GetSelectedKey());
		// The key moon is not found, so the city page stays. The picker still has exactly 3
		// children, so the rebuild replaced the banners instead of adding to them.
		Assert.Equal(3, menu.stagePicker.transform.childCount);
	}

	[Fact]
	public void ShopListHoldsOneItemPerNameWithItsOwnNameAndImage()
	{
		Scene.Frames(1);
		Transform shop = menu.shop.transform;
		Assert.Equal(3, shop.childCount);
		for (int i = 0; i < 3; i++) {
			Assert.Equal("item" + i, shop.GetChild(i).name);
			// Each item's first label and first sprite must match the shop's name and image lists
			// at the same index.
			Assert.Equal(menu.shop.itemNameList[i], shop.GetChild(i).GetComponentsInChildren<UILabel>()[0].text);
			Assert.Equal(menu.shop.itemImageList[i], shop.GetChild(i).GetComponentsInChildren<UISprite>()[0].spriteName);
		}
	}

	[Fact]
	public void InfoScreenSendsScreenViewsThenFadesAndLoadsTheBeachOnce()
	{
		Scene.Frames(1);
		menu.info.gameObject.SetActive(true);
		Scene.Frames(1);
		// The menu UI is switched off while the info screen is active.
		Assert.False(menu.uiManager.gameObject.activeSelf);
		Scene.Press("HowToButton");
		Assert.Equal("Infomation Basic Op.", GAManager.currentScreen);
		Scene.Press("MessageButton");
		Assert.Equal("Infomation Basic Op.", GAManager.currentScreen);
		Scene.Press("FAQButton");
		Assert.Equal("Information FAQ", GAManager.currentScreen);
		Assert.Equal("https://info.example/", Application.openedURL);

		Scene.Press("CloseButton");
		Scene.Frames(20);
		// 20 frames are a third of a second at the fixed 1/60 s step. The fade is partway and no
		// level has loaded yet.
		Assert.InRange(menu.fade.alpha, 0.5f, 0.8f);
		Assert.DoesNotContain("LoadLevel", output.ToString());
		Scene.Frames(20);
		Scene.Press("CloseButton");
		Scene.Frames(40);
		Assert.Equal(1f, menu.fade.alpha);
		Assert.Equal("beach", Application.loadedLevelName);
		Assert.Equal("Main", GAManager.currentScreen);
		// Two pieces mean exactly one LoadLevel line, even after the second Close press.
		Assert.Equal(2, output.ToString().Split("LoadLevel: beach").Length);
	}
}
