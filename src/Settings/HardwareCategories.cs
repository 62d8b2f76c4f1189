namespace Main
{
	public static class HardwareCategories
	{
		public enum Category
		{
			Desktop,
		}

		/// <summary>
		/// This player runs on desktops only, and there is no editor to override it.
		/// </summary>
		public static Category GetHardwareCategoryWithEditorOverride() => Category.Desktop;
	}
}
