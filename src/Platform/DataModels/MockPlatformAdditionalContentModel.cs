namespace DataModels
{
	/// <summary>
	/// The additional content of test runs, starting from its initial data.
	/// </summary>
	public class MockPlatformAdditionalContentModel
	{
		private readonly MockPlatformAdditionalContentModelInitialDataSO _initialData;

		public MockPlatformAdditionalContentModel(MockPlatformAdditionalContentModelInitialDataSO initialData)
		{
			_initialData = initialData;
		}
	}
}
