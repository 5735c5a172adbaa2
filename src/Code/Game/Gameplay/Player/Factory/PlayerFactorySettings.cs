/*
 * Config asset naming the addressable player prefab that PlayerFactory loads and instantiates; the
 * menu attribute lets it be created from the asset menu.
 */
using Code.Infrastructure.Generators;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Code.Game.Gameplay.Player.Factory
{
    [Config("Configs/Gameplay/PlayerFactory")]
    [CreateAssetMenu(fileName = "PlayerFactorySettings", menuName = "Configs/Gameplay/PlayerFactory")]
    public class PlayerFactorySettings : ScriptableObject
    {
        public AssetReference Player;
    }
}
