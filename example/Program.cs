/*
 * Drives both scenes the way a frame loop and a player would, and prints what they show. Menus
 * builds the menu and runs frames through Scene.Frames. It presses buttons by name through
 * Scene.Press or by screen position through Host.Click, and after each step it reads labels, the
 * static picks on UIManager and the arrows' active states. Stage builds the visualizer and samples
 * it every 15 frames. Main runs the menus, calls Host.Clear, then runs the stage.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays the host's part: loads the menus, then the visualizer stage, runs frames, presses what a
/// player would, and prints what each job did.
/// </summary>
public static class Program
{
	static void Menus()
	{
		MenuScene menu = MenuScene.Build();
		Scene.Frames(1);

		Console.WriteLine("== 1. Debug buttons");
		foreach (int y in new int[] { 50, 150, 250, 350 }) {
			Host.Click(Screen.width - 50, y);
			Scene.Frames(1);
		}

		Console.WriteLine("== 2. Support site");
		Scene.Press("SupportButton");

		Console.WriteLine("== 4. Dancer picker");
		Scene.Frames(10);
		Scene.Press("DancerNext");
		PrintDancer(menu);
		Scene.Press("DancerPrev");
		PrintDancer(menu);
		// This is called directly rather than through Scene.Press, whose GameObject.Find returns
		// only active objects. So it works even when the prev arrow is hidden.
		menu.dancerPicker.OnClickPrev();
		PrintDancer(menu);
		Vector3 dragged = menu.dancerPicker.transform.localPosition;
		dragged.x = -10;
		menu.dancerPicker.transform.localPosition = dragged;
		// With banners at x 0, 300 and so on, the banner at 0 is nearest the centre, since |−10 +
		// 0| = 10 against |−10 + 300| = 290. CenterOn therefore moves x back to 0 and passes that
		// banner to onCenter.
		menu.dancerPicker.GetComponent<UICenterOnChild>().Recenter();
		PrintDancer(menu);

		Console.WriteLine("== 3. Hold to repeat on the next arrow");
		// Given a value, the stub's SendMessage first looks for a one-parameter OnPress, then a
		// parameterless one. This overload requires a receiver, so an error is logged if no
		// component on the arrow has OnPress.
		menu.dancerNext.SendMessage("OnPress", true);
		Scene.Frames(30);
		menu.dancerNext.SendMessage("OnPress", false);
		Scene.Frames(52);
		PrintDancer(menu);

		Console.WriteLine("== 5. Stage picker");
		PrintStage(menu);
		menu.stagePicker.CreateTable("city");
		PrintStage(menu);
		Scene.Press("StageNext");
		PrintStage(menu);

		Console.WriteLine("== 6. Shop list");
		foreach (Transform item in menu.shop.transform) {
			Console.WriteLine(item.name + ": " + item.GetComponentsInChildren<UILabel>()[0].text + ", " + item.GetComponentsInChildren<UISprite>()[0].spriteName);
		}

		Console.WriteLine("== 7. Info screen");
		// Activating the panel wakes its components and its button children. Only from then on can
		// Scene.Press find those buttons by name.
		menu.info.gameObject.SetActive(true);
		Scene.Frames(1);
		Console.WriteLine("UI manager shown: " + menu.uiManager.gameObject.activeSelf);
		foreach (string button in new string[] { "PrivacyPolicyButton", "MessageButton", "HowToButton", "OthersButton", "FAQButton", "CopyrightButton", "BackButton", "CloseButton" }) {
			Scene.Press(button);
		}
		Scene.Frames(40);
		Scene.Press("CloseButton");
		Scene.Frames(40);
		Console.WriteLine("fade alpha " + menu.fade.alpha + ", level " + Application.loadedLevelName + ", screen " + GAManager.currentScreen);
	}

	static void PrintDancer(MenuScene menu)
	{
		// UIManager.dancerBanner is read with no null check, so a banner must already be picked
		// before the first print.
		Console.WriteLine("dancer " + UIManager.dancerName + " (" + menu.dancerName.text + ", " + menu.genreName.text + "), banner "
			+ menu.uiManager.dancerBannerNum + " " + UIManager.dancerBanner.name + ", arrows prev " + menu.dancerPrev.activeSelf + " next " + menu.dancerNext.activeSelf);
	}

	static void PrintStage(MenuScene menu)
	{
		Console.WriteLine("stage " + UIManager.stageName + " (" + menu.stageName.text + ", " + menu.stageImage.spriteName + "), banner " + menu.uiManager.stageBannerNum);
	}

	static void Stage()
	{
		StageScene stage = StageScene.Build();
		for (int frame = 1; frame <= 180; frame++) {
			Scene.Frames(1);
			if (frame % 15 != 0) {
				continue;
			}
			AnimateEqualizer group = stage.ring.GetComponentsInChildren<AnimateEqualizer>()[0];
			Console.Write("t=" + Time.time.ToString("0.00") + " " + MusicPlayer.sharedInstance.titles[stage.player.currentIndex] + " | bars");
			for (int i = 0; i < group.bars.Length; i++) {
				Console.Write(" " + Mathf.Floor(group.bars[i].level) + "/" + Mathf.Floor(group.barPeaks[i].level));
			}
			Console.Write(" | burst " + stage.particles.isFire + ", playing");
			foreach (ChangeParticleSet set in stage.particles.particleSets) {
				// Child 0 of each set is its Near system, made first in StageScene.ParticleSet, so
				// a set is listed when that system plays.
				if (set.particle.transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying) {
					Console.Write(" " + set.particle.name);
				}
			}
			Console.WriteLine(" | camera time " + stage.cameraController.time.ToString("0.00")
				+ " position " + stage.cameraController.isPositionFinished + " target " + stage.cameraController.isTargetFinished
				+ " | ramp " + stage.ramp.materials[1].GetColor("_Emission"));
		}
		Console.WriteLine("== 10. Round text: '" + stage.title.text + "' by '" + stage.artist.text + "', " + stage.title.GetComponent<MeshFilter>().mesh.vertices.Length
			+ " vertices, ring at " + stage.titleRing.angle.ToString("0.0") + " degrees, alpha " + stage.titleMaterial.GetColor("_Color").a.ToString("0.00"));
		Console.WriteLine("== 12. Slice: offset " + stage.slice.GetFloat("_Offset") + ", multiplier " + stage.slice.GetFloat("_Multiplier") + ", ratio " + stage.slice.GetFloat("_Ratio"));
		// For a rotation about y alone, the quaternion's y is sin(θ/2), so 2·asin(y) gives θ back;
		// for example, y ≈ 0.7071 gives 90 degrees. This only reads angles between −180 and 180.
		Console.WriteLine("== 13. Wave offset " + stage.wave.material.GetTextureOffset("_MainTex") + ", sky turned " + (2 * Mathf.Asin(stage.sky.rotation.y) * Mathf.Rad2Deg) + " degrees");
		foreach (float y in new float[] { 0.05f, 0.35f, 0.75f }) {
			stage.eyeCell.transform.localPosition = new Vector3(0, y, 0);
			Scene.Frames(1);
			Console.WriteLine("== 14. Eye cell at height " + y + ": offset " + stage.face[0].sharedMaterial.mainTextureOffset + " on " + stage.face[0].sharedMaterial.name);
		}
	}

	public static void Main()
	{
		Menus();
		Host.Clear();
		Console.WriteLine("== 8, 9, 11. The stage: bars level/peak of the first group, particles, camera, ramp");
		Stage();
	}
}
