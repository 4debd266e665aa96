using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene, with what the program prints kept.</summary>
public abstract class SceneTest
{
	protected readonly StringWriter output = new StringWriter();

	protected SceneTest()
	{
		Host.Clear();
		System.Console.SetOut(output);
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) {
			Host.Frame();
		}
	}
}
