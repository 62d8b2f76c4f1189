using Zenject;

/// <summary>
/// Exposes the file-system storage only through its interfaces, so nothing can resolve the concrete
/// type.
/// </summary>
public class FileStorageInstaller : MonoInstaller
{
	public override void InstallBindings()
	{
		Container.BindInterfacesTo<FileSystemFileStorage>().AsSingle();
	}
}
