// Stand-in for the Unity engine's player loop and its static services (Application, Time, Debug):
// components get Awake, Start and Update called by name, and async continuations run on the loop's
// thread between frames.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		sealed class LoopSynchronizationContext : SynchronizationContext
		{
			public readonly BlockingCollection<(SendOrPostCallback, object)> queue = new();

			public override void Post(SendOrPostCallback callback, object state) => queue.Add((callback, state));
		}

		static List<Component> _components = new();
		static List<Component> _starting = new();
		internal static bool quitRequested;

		internal static void Add(Component component)
		{
			_components.Add(component);
			_starting.Add(component);
			Call(component, "Awake");
		}

		internal static T Find<T>() where T : Object => _components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Starts a new world: calls start, then runs frames until Application.Quit or isDone.
		/// </summary>
		public static void Run(Action start, Func<bool> isDone)
		{
			var previousContext = SynchronizationContext.Current;
			var context = new LoopSynchronizationContext();
			SynchronizationContext.SetSynchronizationContext(context);
			_components = new();
			_starting = new();
			quitRequested = false;
			try
			{
				start();
				var clock = Stopwatch.StartNew();
				while (!quitRequested && !isDone())
				{
					Time.deltaTime = (float)clock.Elapsed.TotalSeconds;
					clock.Restart();
					var starting = _starting;
					_starting = new();
					starting.ForEach(c => Call(c, "Start"));
					_components.ToList().ForEach(c => Call(c, "Update"));
					for (int wait = 10; context.queue.TryTake(out var work, wait); wait = 0)
					{
						Invoke(() => work.Item1(work.Item2));
					}
				}
			}
			finally
			{
				SynchronizationContext.SetSynchronizationContext(previousContext);
			}
		}

		static void Call(Component component, string methodName)
		{
			var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (method != null)
			{
				Invoke(() => method.Invoke(component, null));
			}
		}

		static void Invoke(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Debug.LogException(e is TargetInvocationException { InnerException: { } inner } ? inner : e);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		/// <summary>
		/// Unity builds this path from the company and product names; this stub reads
		/// PERSISTENT_DATA_PATH or falls back to a Game folder under local application data.
		/// </summary>
		public static string persistentDataPath => Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
				?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");

		public static string streamingAssetsPath => Environment.GetEnvironmentVariable("STREAMING_ASSETS_PATH")
				?? Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

		public static void Quit()
		{
			Debug.Log("[Application] Quit");
			// Unity shuts the player down here; this stub only sets a flag that Run checks before
			// each frame.
			PlayerLoop.quitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);

		public static void LogError(object message) => Console.WriteLine("Error: " + message);

		public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
	}
}
