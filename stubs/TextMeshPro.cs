// Stand-in for TextMeshPro's font assets and its global font registry; nothing is rendered.
using System.Collections.Generic;
using UnityEngine;

namespace TMPro
{
	public class TMP_FontAsset : ScriptableObject
	{
	}

	public static class MaterialReferenceManager
	{
		static readonly Dictionary<int, TMP_FontAsset> _fontAssets = new Dictionary<int, TMP_FontAsset>();

		public static void AddFontAsset(TMP_FontAsset fontAsset) => _fontAssets[fontAsset.name.GetHashCode()] = fontAsset;

		public static bool TryGetFontAsset(int nameHashCode, out TMP_FontAsset fontAsset) =>
				_fontAssets.TryGetValue(nameHashCode, out fontAsset);
	}
}
