/*
 * Tests a freshly built stage scene by advancing it a set number of frames and checking the state
 * of its equalizer, particles, round text, modifiers, camera, slice material, waves, sky and eye
 * cell. Each test changes fields such as weights, modes, positions or enabled flags before it
 * calls Scene.Frames, so the scene reads them on the frames that follow.
 */
using UnityEngine;
using Xunit;

public class StageTests : SceneTest
{
	readonly StageScene stage;

	/// <summary>
	/// xUnit makes a new instance for each test, so every test gets its own stage from
	/// StageScene.Build.
	/// </summary>
	public StageTests()
	{
		stage = StageScene.Build();
	}

	[Fact]
	public void EqualizerBarsRiseInTheToneBandAndPeaksHoldThenFall()
	{
		Scene.Frames(40);
		AnimateEqualizer[] groups = stage.ring.GetComponentsInChildren<AnimateEqualizer>();
		Assert.Equal(6, groups.Length);
		Assert.Equal(16, groups[0].bars.Length);
		AdjustEqualizer bar = groups[3].bars[5];
		AdjustEqualizerPeak peak = groups[3].barPeaks[5];
		Assert.InRange(bar.level, 8, 16);
		// Height uses only the whole part of the level, so a level of 10.6 gives 30 / 8 × 10 =
		// 37.5.
		Assert.Equal(30f / 8 * Mathf.Floor(bar.level), bar.transform.localScale.y);
		// The same whole level moves the top UV in steps of 0.125; a level of 10 gives 1.25.
		Assert.Equal(0.125f * Mathf.Floor(bar.level), bar.GetComponent<MeshFilter>().mesh.uv[2].y);
		// The peak is expected to sit one unit above its bar, compared to three decimal places.
		Assert.Equal(bar.level + 1, peak.level, 3);
		Assert.InRange(groups[3].bars[12].level, 0, 1);

		// After 28 more frames the bar has dropped below 1, while the peak keeps its value for 8
		// frames and then loses more than 5 within the next 20.
		Scene.Frames(28);
		float held = peak.level;
		Assert.True(bar.level < 1);
		Scene.Frames(8);
		Assert.Equal(held, peak.level);
		Scene.Frames(20);
		Assert.True(peak.level < held - 5);
	}

	[Fact]
	public void ParticlesBurstAtOnsetsAndChangeMusicSwitchesTheSetByWeight()
	{
		// With set 0 weighted zero, the test expects set 1's second child to be playing once the
		// player reaches index 1.
		stage.particles.particleSets[0].ratio = 0;
		Scene.Frames(5);
		Assert.True(stage.particles.isFire);
		// While firing, emission is 10, and it is 3 once the burst ends at frame 145.
		Assert.Equal(10, stage.particles.paricles[0].emissionRate);
		Assert.Equal(2, stage.particles.paricles[3].startSpeed);
		Assert.True(stage.particles.particleSets[0].particle.transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
		Scene.Frames(140);
		Assert.False(stage.particles.isFire);
		Assert.Equal(3, stage.particles.paricles[0].emissionRate);
		Scene.Frames(10);
		Assert.Equal(1, stage.player.currentIndex);
		Assert.False(stage.particles.particleSets[0].particle.transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
		Assert.True(stage.particles.particleSets[1].particle.transform.GetChild(1).GetComponent<ParticleSystem>().isPlaying);
	}

	[Fact]
	public void ChangeMaterialIgnoresOtherArguments()
	{
		Scene.Frames(1);
		ParticleSystem stars = stage.particles.particleSets[1].particle.transform.GetChild(0).GetComponent<ParticleSystem>();
		stage.particles.particleSets[0].ratio = 0;
		// A "StartMusic" argument leaves the stars playing, and so does "Other" after the weights
		// flip; only "ChangeMusic" stops them.
		stage.particles.SendMessage("ChangeMaterial", "StartMusic");
		Assert.True(stars.isPlaying);
		stage.particles.particleSets[0].ratio = 10;
		stage.particles.particleSets[1].ratio = 0;
		stage.particles.SendMessage("ChangeMaterial", "Other");
		Assert.True(stars.isPlaying);
		stage.particles.SendMessage("ChangeMaterial", "ChangeMusic");
		Assert.False(stars.isPlaying);
	}

	[Fact]
	public void RoundTextShowsTheCurrentTrackOnTheCircleAndFadesInWhenItChanges()
	{
		Scene.Frames(2);
		Assert.Equal("Morning Tide", stage.title.text);
		Assert.Equal("Blue Harbor", stage.artist.text);
		Vector3[] vertices = stage.title.GetComponent<MeshFilter>().mesh.vertices;
		// Four vertices per character: "Morning Tide" has 12 characters, counting the space, so 48
		// vertices.
		Assert.Equal(12 * 4, vertices.Length);
		// Every vertex lies at radius 3 in the x–z plane.
		Assert.All(vertices, v => Assert.Equal(3, Mathf.Sqrt(v.x * v.x + v.z * v.z), 3));
		Assert.NotEqual(0, stage.titleRing.angle);
		Assert.InRange(stage.titleMaterial.GetColor("_Color").a, 0, 0.1f);
		Scene.Frames(60);
		Assert.Equal(1, stage.titleMaterial.GetColor("_Color").a);

		Scene.Frames(95);
		Assert.Equal("Night Drive", stage.title.text);
		// "Night Drive" has 11 characters, so 44 vertices.
		Assert.Equal(11 * 4, stage.title.GetComponent<MeshFilter>().mesh.vertices.Length);
		Assert.InRange(stage.titleMaterial.GetColor("_Color").a, 0, 0.5f);
	}

	[Fact]
	public void ModifiersFollowTheSpectrumLevel()
	{
		Scene.Frames(1);
		Assert.False(stage.cameraController.isPositionFinished);
		Assert.Equal(Color.black, stage.ramp.materials[1].GetColor("_Emission"));
		Scene.Frames(30);
		Assert.InRange(stage.ramp.materials[1].GetColor("_Emission").r, 0.3f, 1);
		Assert.InRange(stage.cameraController.time, 5, 100);
		Assert.True(stage.cameraController.isPositionFinished);
		Assert.True(stage.cameraController.isTargetFinished);
	}

	[Fact]
	public void CameraTargetBitSetsOnlyTheTargetFlag()
	{
		// The mode is set before any frame runs, so it applies from the first update.
		stage.cameraController.GetComponent<SACameraControllerModifier>().mode = SACameraControllerModifier.Mode.TargetFinished;
		Scene.Frames(20);
		Assert.False(stage.cameraController.isTargetFinished);
		Scene.Frames(20);
		Assert.True(stage.cameraController.isTargetFinished);
		Assert.False(stage.cameraController.isPositionFinished);
		// 40 frames at 1/60 s each make about 0.667 s.
		Assert.Equal(40 / 60f, stage.cameraController.time, 3);
	}

	[Fact]
	public void SliceSetsItsValuesOnTheMaterial()
	{
		Scene.Frames(1);
		Assert.Equal(0.25f, stage.slice.GetFloat("_Offset"));
		Assert.Equal(20f, stage.slice.GetFloat("_Multiplier"));
		Assert.Equal(0.75f, stage.slice.GetFloat("_Ratio"));
	}

	[Fact]
	public void WavesScrollAndTheSkyTurns()
	{
		Scene.Frames(2);
		float offset = stage.wave.material.GetTextureOffset("_MainTex").y;
		Quaternion sky = stage.sky.rotation;
		Scene.Frames(30);
		Assert.NotEqual(offset, stage.wave.material.GetTextureOffset("_MainTex").y);
		Assert.True(stage.sky.rotation.y > sky.y);
	}

	[Fact]
	public void EyeCellFollowsTheHeightOnTheSharedCopy()
	{
		Material copy = stage.face[0].sharedMaterial;
		Assert.NotSame(stage.eyeSource, copy);
		Assert.Same(copy, stage.face[1].sharedMaterial);
		Assert.Equal("mouth", stage.face[2].sharedMaterial.name);
		// Each tuple holds an eye-cell height and the x and y texture offset expected at that
		// height.
		foreach (var (y, x, v) in new (float, float, float)[] { (0.05f, 0, 0), (0.295f, 0, -0.75f), (0.45f, -0.5f, 0), (0.8f, -0.5f, -0.75f) }) {
			stage.eyeCell.transform.localPosition = new Vector3(0, y, 0);
			Scene.Frames(1);
			Assert.Equal(new Vector2(x, v), copy.mainTextureOffset);
		}

		// Turned off and on again, the eyes keep the copy that is animated.
		stage.eyeCell.enabled = false;
		stage.eyeCell.enabled = true;
		stage.eyeCell.transform.localPosition = new Vector3(0, 0.05f, 0);
		Scene.Frames(1);
		// Unity's bool conversion of a Material checks that it exists and has not been destroyed.
		Assert.True(stage.face[0].sharedMaterial);
		Assert.Equal(Vector2.zero, stage.face[0].sharedMaterial.mainTextureOffset);
	}
}
