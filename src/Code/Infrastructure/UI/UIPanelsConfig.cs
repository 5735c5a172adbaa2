/*
 * A ScriptableObject listing panel settings. GetReference returns the prefab reference of the
 * first entry with the given panel type and throws InvalidOperationException when none matches.
 */
using System.Collections.Generic;
using System.Linq;
using Code.Infrastructure.Generators;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.UI
{
    /// <summary>
    /// Lists the UIPanelSettings of every panel type.
    /// </summary>
    [Config("Configs/UI/UIPanelsConfig")]
    [CreateAssetMenu(fileName = "UIPanelsConfig", menuName = "Configs/UI/UIPanelsConfig")]
    public class UIPanelsConfig : ScriptableObject
    {
        public List<UIPanelSettings> Panels;

        public AssetReference GetReference(UIPanelType panelType)
        {
            return Panels.First(panel => panel.UIPanelType == panelType).Prefab;
        }
    }
}
