/*
 * Player location data and IDs: the struct stores a position, rotation and location, and the IDs
 * start at 1, so default(LocationIDs) matches no named location. The trigger handler is empty.
 */
using Code.Game.Gameplay.Player;
using Code.Infrastructure.AssetManagement;
using Cysharp.Threading.Tasks;
using Reflex.Attributes;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Code.Game.OfficeGame.Location
{
    public struct PlayerLastPositionData
    {
        public Vector3 Position;
        public Quaternion Rotation;
        public LocationIDs LocationID;
    }
    
    public enum LocationIDs
    {
        TestMiniOffice = 1,
        TestOffice = 2,
    }
    
    public class PlayerLocationChecker : MonoBehaviour
    {
        private async void OnTriggerEnter(Collider other)
        {
        }
    }
}
