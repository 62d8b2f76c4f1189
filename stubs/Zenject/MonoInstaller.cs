// Stand-in for Zenject's installers: a scene installer component and a plain installer that takes
// two arguments.
using System;
using UnityEngine;

namespace Zenject
{
	public abstract class MonoInstaller : MonoBehaviour
	{
		[Inject]
		DiContainer _container;

		protected DiContainer Container => _container;

		internal void SetContainer(DiContainer container) => _container = container;

		public abstract void InstallBindings();
	}

	public abstract class Installer<TParam1, TParam2, TDerived> where TDerived : Installer<TParam1, TParam2, TDerived>
	{
		protected DiContainer Container { get; private set; }

		public abstract void InstallBindings();

		public static void Install(DiContainer container, TParam1 param1, TParam2 param2)
		{
			// Calls the constructor only; Zenject instantiates installers through the container,
			// injecting their members.
			var installer = (TDerived)Activator.CreateInstance(typeof(TDerived), param1, param2);
			installer.Container = container;
			installer.InstallBindings();
		}
	}
}
