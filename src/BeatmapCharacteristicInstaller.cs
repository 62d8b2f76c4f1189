/*
 * Loads the characteristics collection asset by the key from assetRuntimeKey through the base
 * installer, then binds a BeatmapCharacteristicCollection as a single instance.
 */
using BGLib.AppFlow.Initialization;
using UnityEngine.ResourceManagement.AsyncOperations;
using Zenject;

public class BeatmapCharacteristicInstaller : ScriptableObjectReferenceAsyncInstaller<BeatmapCharacteristicCollectionSO>
{
	protected override string assetRuntimeKey => "AllBeatmapCharacteristicsCollection";

	public override void InstallBindings()
	{
		base.InstallBindings();
		Container.Bind<BeatmapCharacteristicCollection>().AsSingle();
	}

	/// <summary>
	/// Loads the same key outside installation; keep both literals equal.
	/// </summary>
	public static AsyncOperationHandle<BeatmapCharacteristicCollectionSO> LoadCharacteristicCollectionAsync()
	{
		return LoadAsync("AllBeatmapCharacteristicsCollection");
	}
}
