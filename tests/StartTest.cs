using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as the start does, on PlayerPrefs of the test's own.</summary>
public abstract class StartTest
{
	protected StartTest()
	{
		PlayerPrefs.path = Path.GetTempFileName();
	}

	protected static void Start(params string[] commands)
	{
		GameScene.Build();
		Do(commands);
	}

	protected static void Do(params string[] commands)
	{
		foreach (var command in commands)
			Assert.True(GameScene.Command(command), command);
	}

	protected static bool On(string path) => GameScene.Get(path).activeSelf;

	protected static T Get<T>(string path) => GameScene.Get(path).GetComponent<T>();
}
