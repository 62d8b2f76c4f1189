/*
 * Gathers the font assets that Addressables loads under the label key "TextMeshProFont". At
 * install time it registers each one with TextMeshPro's MaterialReferenceManager.
 */
using System.Collections.Generic;
using TMPro;
using BGLib.AppFlow.Initialization;
using UnityEngine;
using Zenject;

public class TextMeshProInstaller : AddressablesAsyncInstaller<TMP_FontAsset>
{
    private readonly List<TMP_FontAsset> _fontAssets = new List<TMP_FontAsset>();
    protected override string assetLabelRuntimeKey => "TextMeshProFont";

    protected override void LoadResourcesBeforeInstall(
        IList<TMP_FontAsset> fontAssets,
        AsyncInstaller.IInstallerRegistry registry)
    {
        // AddRange appends, so a second preload call would add its fonts after those gathered
        // before.
        _fontAssets.AddRange(fontAssets);
    }

    public override void InstallBindings()
    {
        foreach (TMP_FontAsset fontAsset in _fontAssets)
        {
            MaterialReferenceManager.AddFontAsset(fontAsset);
        }
    }
}
