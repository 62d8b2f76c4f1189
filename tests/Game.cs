/*
 * Boots the game for tests, reproducing the player's startup in fresh temporary folders. Start
 * points environment variables at the data folders and an optional XR runtime file, sets the
 * command-line arguments, fills the catalog, and wraps the AppInit entry so editScene runs right
 * after the scene is built. It then runs the player with the given console input and returns the
 * captured console output. Because all of this state is static, the assembly turns off parallel
 * test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BGLib.DotnetExtension.CommandLine;
using UnityEngine;
using UnityEngine.AddressableAssets;
using Xunit;
using Zenject;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the player does, in fresh data folders, and keeps what it logged.
/// </summary>
public static class Game
{
	public static string log => _log.ToString();

	/// <summary>
	/// Each access finds the first SceneContext, so it follows the scene from the latest Start.
	/// </summary>
	public static DiContainer container => UnityEngine.Object.FindFirstObjectByType<SceneContext>().Container;

	private static StringWriter _log = new StringWriter();

	public static string NewFolder(params (string path, string text)[] files)
	{
		// Every call makes a new temporary folder; a path like "a/b.json" creates "a" first, and
		// calling with no files gives an empty folder.
		var folder = Directory.CreateTempSubdirectory().FullName;
		foreach (var (path, text) in files)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, path)));
			File.WriteAllText(Path.Combine(folder, path), text);
		}
		return folder;
	}

	public static string Start(string[] args, bool xrRuntime = false, string input = "", string data = null, string streamingAssets = null,
			Action editScene = null)
	{
		// A new writer for each run keeps the log to this run alone.
		Console.SetOut(_log = new StringWriter());
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", data ?? NewFolder());
		Environment.SetEnvironmentVariable("STREAMING_ASSETS_PATH", streamingAssets ?? NewFolder());
		// A null value removes the variable, so no XR runtime is found.
		Environment.SetEnvironmentVariable("XR_RUNTIME_JSON", xrRuntime ? Path.Combine(NewFolder(("runtime.json", "{}")), "runtime.json") : null);
		CustomizableEnvironmentCommandLineArgsProvider.customCommandLineArgs = args;
		Player.FillCatalog();
		// The entry is taken to be an Action that builds the AppInit scene.
		var buildAppInit = (Action)Addressables.catalog[GameLoader.kInitSceneAssetLabel];
		Addressables.catalog[GameLoader.kInitSceneAssetLabel] = (Action)(() =>
		{
			buildAppInit();
			editScene?.Invoke();
		});
		Player.Run(new StringReader(input));
		return log;
	}

	public static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindFirstObjectByType<T>();

	/// <summary>
	/// Reflection exposes the private list of installers so that editScene can add installers
	/// before they are installed.
	/// </summary>
	public static List<MonoInstaller> installers =>
			(List<MonoInstaller>)typeof(SceneContext).GetField("_monoInstallers", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Find<SceneContext>());
}

public class TestRunModeInstaller : MonoInstaller
{
	public override void InstallBindings()
	{
		// Resolving AppInitSetupData here only works when an earlier installer has already bound
		// it.
		Container.Resolve<AppInitSetupData>().runMode = AppInitSetupData.RunMode.Test;
	}
}
