// Stand-in for Zenject's SceneContext: installs the scene's installers in order into one container,
// then injects the scene's objects, starts the IInitializables and ticks the ITickables every frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Zenject
{
	public class SceneContext : MonoBehaviour
	{
		[SerializeField]
		List<MonoInstaller> _monoInstallers = new List<MonoInstaller>();

		List<ITickable> _tickables = new List<ITickable>();

		public DiContainer Container { get; } = new DiContainer();

		public bool HasInstalled { get; private set; }

		public event Action PostInstall;

		protected IReadOnlyList<MonoInstaller> monoInstallers => _monoInstallers;

		public void Install()
		{
			foreach (var installer in _monoInstallers)
			{
				InstallInstaller(installer);
			}
			CompleteInstall();
		}

		protected virtual void InstallInstaller(MonoInstaller installer)
		{
			installer.SetContainer(Container);
			installer.InstallBindings();
		}

		/// <summary>
		/// Injects the scene's installers (the AppInit subclass among them) and queued objects once
		/// every binding is in.
		/// </summary>
		protected void CompleteInstall()
		{
			_monoInstallers.ForEach(Container.Inject);
			Container.ResolveRoots();
			foreach (IInitializable initializable in Container.ResolveAll(typeof(IInitializable)))
			{
				initializable.Initialize();
			}
			_tickables = Container.ResolveAll(typeof(ITickable)).Cast<ITickable>().ToList();
			HasInstalled = true;
			PostInstall?.Invoke();
		}

		protected void Update() => _tickables.ForEach(t => t.Tick());
	}
}
