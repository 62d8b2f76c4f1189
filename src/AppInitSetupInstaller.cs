/*
 * Registers one shared AppInitSetupData instance in the dependency container.
 */
using Zenject;

public class AppInitSetupInstaller : MonoInstaller
{
	public override void InstallBindings()
	{
		Container.Bind<AppInitSetupData>().AsSingle();
	}
}
