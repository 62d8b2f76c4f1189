/*
 * Registers one shared TelemetryModel for the container.
 */
using Analytics.Model;
using Zenject;

public class TelemetryModelInstaller : MonoInstaller
{
    public override void InstallBindings()
    {
        Container.Bind<TelemetryModel>().AsSingle();
    }
}
