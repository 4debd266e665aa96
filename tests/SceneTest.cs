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
}
