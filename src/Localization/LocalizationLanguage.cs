using System;
using System.Linq;

namespace BGLib.Polyglot
{
	public enum LocalizationLanguage
	{
		English,
		French,
	}

	public static class LocalizationLanguageExtensions
	{
		/// <summary>
		/// A language's name or a locale ("French", "fr", "fr-FR") to that language; English for
		/// any other.
		/// </summary>
		public static LocalizationLanguage ToLocalizationLanguage(this string nameOrLocale) =>
				Enum.GetValues<LocalizationLanguage>().FirstOrDefault(language => nameOrLocale.Length >= 2
						&& language.ToString().StartsWith(nameOrLocale[..2], StringComparison.OrdinalIgnoreCase));
	}
}
