/*
 * Installs the scene's installers in order, awaiting each async installer's load before its
 * install, then completes the install once the loop ends. Each installer is injected before it
 * loads, so its load can use injected fields. The override gives the synchronous Install the same
 * steps without timing. InstallAsync calls the base install directly, so nothing loads twice.
 */
using System.Diagnostics;
using System.Threading.Tasks;
using Zenject;
using Debug = UnityEngine.Debug;

namespace BGLib.AppFlow.Initialization
{
	/// <summary>
	/// Installs the scene's installers in scene order; an async installer is injected, then loads,
	/// then installs. The load steps and the installs are timed apart.
	/// </summary>
	public class AsyncSceneContext : SceneContext, AsyncInstaller.IInstallerRegistry
	{
		public int telemetryLoadersDurationMS { get; private set; }

		public int telemetryInstallersDurationMS { get; private set; }

		public async Task InstallAsync()
		{
			foreach (var installer in monoInstallers)
			{
				var timer = Stopwatch.StartNew();
				long loadMS = 0;
				if (installer is AsyncInstaller asyncInstaller)
				{
					Container.Inject(asyncInstaller);
					await asyncInstaller.LoadResourcesAsync(this, Container);
					// The elapsed time is read and the timer restarted, so the timer then measures
					// the install alone; other installers report a load of 0.
					loadMS = timer.ElapsedMilliseconds;
					timer.Restart();
				}
				base.InstallInstaller(installer);
				telemetryLoadersDurationMS += (int)loadMS;
				telemetryInstallersDurationMS += (int)timer.ElapsedMilliseconds;
				Debug.Log($"[AsyncSceneContext] {installer.GetType().Name}: loaded in {loadMS} ms, installed in {timer.ElapsedMilliseconds} ms");
			}
			CompleteInstall();
		}

		protected override void InstallInstaller(MonoInstaller installer)
		{
			if (installer is AsyncInstaller asyncInstaller)
			{
				Container.Inject(asyncInstaller);
				asyncInstaller.LoadResources(this, Container);
			}
			base.InstallInstaller(installer);
		}
	}
}
