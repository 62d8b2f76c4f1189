/*
 * Stores the initial data asset passed to its constructor in a readonly field.
 */
namespace DataModels
{
	public class MockPlatformAdditionalContentModel
	{
		private readonly MockPlatformAdditionalContentModelInitialDataSO _initialData;

		public MockPlatformAdditionalContentModel(MockPlatformAdditionalContentModelInitialDataSO initialData)
		{
			_initialData = initialData;
		}
	}
}
