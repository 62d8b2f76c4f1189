using System.Threading.Tasks;
using UnityEngine;
using Zenject;

namespace BGLib.AppFlow.Initialization
{
	/// <summary>
	/// Drives start-up: the preload, the scene context's install (this installer among the
	/// others), the repeatable setup, then the move to the next scene.
	/// </summary>
	public abstract class AppInit : MonoInstaller
	{
		public enum AppStartType
		{
			AppStart,
			RuntimeTest,
		}

		[SerializeField]
		AsyncSceneContext _asyncSceneContext;

		protected AsyncSceneContext asyncSceneContext => _asyncSceneContext;

		protected bool isTestContext => GetAppStartType() == AppStartType.RuntimeTest;

		protected AppStartType GetAppStartType() =>
				Container.TryResolve<AppInitSetupData>()?.runMode == AppInitSetupData.RunMode.Test
						? AppStartType.RuntimeTest : AppStartType.AppStart;

		protected async void Start()
		{
			await PreloadAsync();
			await _asyncSceneContext.InstallAsync();
			await RepeatableSetupAsync();
			await TransitionToNextSceneAsync();
		}

		protected virtual Task PreloadAsync() => Task.CompletedTask;

		protected abstract Task RepeatableSetupAsync();

		protected abstract Task TransitionToNextSceneAsync();
	}
}
