/*
 * Each time the panel is enabled, fills its text with the asset bundle source and version, then
 * one "key : value" line per entry of the accessor's source collection, or "Sources empty" when
 * that collection is null.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class AssetBundlesInfoUI : MonoBehaviour
{
    [SerializeField]
    protected Text assetBundlesInfoText;

    private void OnEnable()
    {
        StringBuilder textBuilder = new StringBuilder();
        textBuilder.AppendFormat("Asset bundles: {0}", AssetBundleAccessor.Instance.AssetBundlesSourceWithVersion);
        textBuilder.AppendLine();
        textBuilder.AppendLine();

        var sources = AssetBundleAccessor.Instance.AssetBundlesSources;
        if (sources == null)
        {
            textBuilder.Append("Sources empty");
        }
        else
        {
            foreach (var kvp in sources)
            {
                textBuilder.AppendFormat("{0} : {1}", kvp.Key, kvp.Value);
                textBuilder.AppendLine();
            }
        }

        assetBundlesInfoText.text = textBuilder.ToString();
    }
}
