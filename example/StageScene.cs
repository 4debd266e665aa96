/*
 * Builds the visualizer scene and returns the pieces that Program reads. The music is generated by
 * Tone rather than loaded, so the spectrum each clip gives is known in advance. Each root is made
 * inactive and filled in, and Scene.Load activates them all together at the end of Build, so every
 * component wakes with its fields set. The bar prefabs sit under a Prefabs root that is never
 * loaded. The title and artist texts are both built by RoundText.
 */
using UnityEngine;

/// <summary>
/// The visualizer stage: the music with its player and spectrum manager, the camera, the equalizer
/// ring and its bar prefabs, the particle sets, the round title and artist, the ramp, slice, wave,
/// sky and eye materials.
/// </summary>
public class StageScene
{
	public const int SampleRate = 44100;

	public MusicPlayer player;
	public CameraController cameraController;
	public PlaceBar ring;
	public AnimateParticle particles;
	public TextMeshRound title;
	public TextMeshRound artist;
	public RotateText titleRing;
	public Material titleMaterial;
	public Renderer ramp;
	public Material slice;
	public Renderer wave;
	public Transform sky;
	public Material eyeSource;
	public UVAnimationEyeDef eyeCell;
	public Renderer[] face;

	/// <summary>
	/// Generated music: a tone for a second, then silence. The tone sits on one bin of the
	/// 1024-bin spectrum, so that it stays in its band.
	/// </summary>
	public static AudioClip Tone(string name, int bin)
	{
		// This is 110250 samples, or 2.5 seconds at 44100 Hz. Only the first 44100 get the tone
		// and the rest stay 0, so each clip is one second of tone followed by 1.5 seconds of
		// silence.
		var data = new float[SampleRate * 5 / 2];
		for (int i = 0; i < SampleRate; i++) {
			// The period is 2048 / bin samples, so the tone sits at bin · 44100 / 2048 Hz: bin 10
			// ≈ 215.3 Hz and bin 80 ≈ 1722.7 Hz. A 1024-bin spectrum reads a 2048-sample window,
			// which then holds exactly bin whole cycles. At amplitude 0.5, the stub's
			// GetSpectrumData gives about 0.5 in that bin.
			data[i] = 0.5f * Mathf.Sin(2 * Mathf.PI * bin * i / 2048f);
		}
		AudioClip clip = AudioClip.Create(name, data.Length, 1, SampleRate, false);
		clip.SetData(data, 0);
		return clip;
	}

	static Material NewMaterial(string name)
	{
		return new Material(Shader.Find("Standard")) { name = name };
	}

	public static StageScene Build()
	{
		var scene = new StageScene();
		// MusicPlayer and SAManager both require an AudioSource. The first AddComponent adds one
		// and the second finds it, so the spectrum manager reads the same source the player plays.
		GameObject music = Scene.Make("Music", null, typeof(MusicPlayer), typeof(SAManager));
		scene.player = music.GetComponent<MusicPlayer>();
		// Clips, titles and artists line up by index. They must be set before Scene.Load, because
		// MusicPlayer's Start plays clips[currentIndex].
		scene.player.clips = new AudioClip[] { Tone("Morning Tide", 10), Tone("Night Drive", 80) };
		scene.player.titles = new string[] { "Morning Tide", "Night Drive" };
		scene.player.artists = new string[] { "Blue Harbor", "Neon Lane" };

		GameObject cam = Scene.Make("Main Camera", null, typeof(Camera), typeof(CameraController), typeof(SACameraControllerModifier));
		cam.transform.localPosition = new Vector3(0, 2, -12);
		scene.cameraController = cam.GetComponent<CameraController>();
		var cameraModifier = cam.GetComponent<SACameraControllerModifier>();
		// The summed spectrum is about 0.5 while a tone sounds and 0 in the silence, so a
		// threshold of 0.25 falls between the two.
		cameraModifier.mode = SACameraControllerModifier.Mode.PositionFinished | SACameraControllerModifier.Mode.TargetFinished | SACameraControllerModifier.Mode.Speed;
		cameraModifier.threshold = 0.25f;

		var quad = new Mesh { name = "Quad" };
		// A unit square from 0 to 1 in x and y with its base on y = 0, made of triangles (0,1,2)
		// and (2,1,3).
		quad.vertices = new Vector3[] { new Vector3(1, 0, 0), new Vector3(0, 0, 0), new Vector3(1, 1, 0), new Vector3(0, 1, 0) };
		quad.triangles = new int[] { 0, 1, 2, 2, 1, 3 };
		GameObject prefabs = Scene.Make("Prefabs", null);
		GameObject levelBar = Scene.Make("LevelBar", prefabs.transform, typeof(MeshFilter), typeof(MeshRenderer), typeof(AdjustEqualizer));
		levelBar.GetComponent<MeshFilter>().mesh = quad;
		levelBar.GetComponent<AdjustEqualizer>().baseMesh = quad;
		GameObject peakBar = Scene.Make("PeakBar", prefabs.transform, typeof(MeshFilter), typeof(MeshRenderer), typeof(AdjustEqualizerPeak));
		peakBar.GetComponent<MeshFilter>().mesh = quad;
		peakBar.GetComponent<AdjustEqualizerPeak>().baseMesh = quad;
		scene.ring = Scene.Add<PlaceBar>("Equalizer", null);
		scene.ring.prefabLevelBar = levelBar;
		scene.ring.prefabPeakBar = peakBar;
		scene.ring.textures = new Texture[] { new Texture2D(64, 256) };
		scene.ring.bias = -0.5f;

		scene.particles = Scene.Add<AnimateParticle>("Particles", null);
		scene.particles.particleSets = new ChangeParticleSet[] { ParticleSet("Sparks", scene.particles, 10), ParticleSet("Stars", scene.particles, 30) };
		// This must come after both ParticleSet calls. The Particles root is still inactive, but
		// the stub's GetComponentsInChildren checks only each child's own active flag. It
		// therefore finds four systems, in this order: SparksNear, SparksFar, StarsNear, StarsFar.
		scene.particles.paricles = scene.particles.GetComponentsInChildren<ParticleSystem>();

		scene.ramp = Scene.Add<MeshRenderer>("Ramp", null);
		scene.ramp.sharedMaterials = new Material[] { NewMaterial("floor"), NewMaterial("rampShader1") };
		scene.ramp.gameObject.AddComponent<SAColorModifier>();

		scene.titleMaterial = NewMaterial("roundText");
		scene.titleRing = RoundText("Title", scene.titleMaterial, TextAlignment.Left, out scene.title);
		// The artist gets its own roundText material, so changes to the title's material do not
		// reach it. Its ring is not kept here, so Scene.Load reaches it through the text's parent.
		RoundText("Artist", NewMaterial("roundText"), TextAlignment.Right, out scene.artist);

		scene.slice = NewMaterial("slice");
		AdjustSlice adjustSlice = Scene.Add<AdjustSlice>("Slice", null);
		adjustSlice.target = scene.slice;
		adjustSlice.offset = 0.25f;
		adjustSlice.multiplier = 20;
		adjustSlice.ratio = 0.75f;

		scene.wave = Scene.Add<MeshRenderer>("Wave", null);
		scene.wave.sharedMaterial = NewMaterial("wave");
		scene.wave.gameObject.AddComponent<Siranami>();
		scene.sky = Scene.Add<Sora>("Sky", null).transform;
		scene.sky.GetComponent<Sora>().skyMaterial = NewMaterial("sky");
		scene.sky.GetComponent<Sora>().amplitude = 1;

		scene.eyeSource = NewMaterial("eyeDef");
		GameObject head = Scene.Make("Head", null);
		// Both eyes share eyeSource while the mouth has its own material; Program reads the left
		// eye's material after each move of EyeCell.
		scene.face = new Renderer[] { Scene.Add<MeshRenderer>("EyeL", head.transform), Scene.Add<MeshRenderer>("EyeR", head.transform), Scene.Add<MeshRenderer>("Mouth", head.transform) };
		scene.face[0].sharedMaterial = scene.eyeSource;
		scene.face[1].sharedMaterial = scene.eyeSource;
		scene.face[2].sharedMaterial = NewMaterial("mouth");
		scene.eyeCell = Scene.Add<UVAnimationEyeDef>("EyeCell", head.transform);
		scene.eyeCell.eyeDefSource = scene.eyeSource;
		scene.eyeCell.searchGroup = head;

		Scene.Load(music, cam, scene.ring.gameObject, scene.particles.gameObject, scene.ramp.gameObject,
			scene.titleRing.gameObject, scene.artist.transform.parent.gameObject, adjustSlice.gameObject, scene.wave.gameObject, scene.sky.gameObject, head);
		return scene;
	}

	static ChangeParticleSet ParticleSet(string name, AnimateParticle owner, int ratio)
	{
		GameObject set = Scene.Make(name, owner.transform);
		Scene.Make(name + "Near", set.transform, typeof(ParticleSystem));
		Scene.Make(name + "Far", set.transform, typeof(ParticleSystem));
		return new ChangeParticleSet { particle = set, ratio = ratio };
	}

	/// <summary>A ring that turns, with the text of that kind on it.</summary>
	static RotateText RoundText(string kind, Material material, TextAlignment alignment, out TextMeshRound text)
	{
		var ring = Scene.Add<RotateText>(kind + "Ring", null);
		ring.radius = 3;
		ring.alignment = alignment;
		ring.offset = 0.1f;
		ring.targetMaterial = material;
		text = Scene.Add<TextMeshRound>(kind, ring.transform);
		text.GetComponent<MeshRenderer>().sharedMaterial = material;
		text.font = new Font("Round");
		text.fontSize = 32;
		text.radius = 3;
		text.characterSize = 0.5f;
		text.colorLeftTop = text.colorRightTop = text.colorLeftBottom = text.colorRightBottom = Color.white;
		text.gameObject.AddComponent<UpdateText>().textType = kind == "Title" ? UpdateText.TextType.Title : UpdateText.TextType.Artist;
		return ring;
	}
}
