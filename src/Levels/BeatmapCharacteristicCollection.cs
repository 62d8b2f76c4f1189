using System.Linq;

public class BeatmapCharacteristicCollection
{
	private readonly BeatmapCharacteristicCollectionSO _collection;

	public BeatmapCharacteristicCollection(BeatmapCharacteristicCollectionSO collection)
	{
		_collection = collection;
	}

	/// <summary>
	/// The characteristic of that serialized name, or null when the collection has none such.
	/// </summary>
	public string GetBeatmapCharacteristicBySerializedName(string serializedName) =>
			_collection.serializedNames.FirstOrDefault(n => n == serializedName);
}
