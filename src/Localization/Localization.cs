using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BGLib.Polyglot
{
	/// <summary>
	/// Marks a constant that holds a localization key.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class LocalizationKeyAttribute : Attribute
	{
	}

	/// <summary>
	/// The strings of Localization.tsv, which ships with the game: a key column, then one column
	/// a language in LocalizationLanguage's order.
	/// </summary>
	public static class Localization
	{
		private static readonly Dictionary<string, string[]> _table = LoadTable();

		public static LocalizationLanguage language { get; set; }

		/// <summary>
		/// The string in the selected language, or the key itself when the table lacks it.
		/// </summary>
		public static string Get(string key) => _table.TryGetValue(key, out var row) ? row[(int)language] : key;

		private static Dictionary<string, string[]> LoadTable()
		{
			using var reader = new StreamReader(typeof(Localization).Assembly.GetManifestResourceStream("Localization.tsv"));
			return reader.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries).Skip(1)
					.Select(line => line.TrimEnd('\r').Split('\t')).ToDictionary(columns => columns[0], columns => columns[1..]);
		}
	}
}
