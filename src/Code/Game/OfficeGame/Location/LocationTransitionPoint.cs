/*
 * Map point entity with a location ID; selfLocationID is skipped by Tremble and not serialized, so
 * it exists only at runtime.
 */
using TinyGoose.Tremble;
using UnityEngine;

namespace Code.Game.OfficeGame.Location
{
    [PointEntity("LocationTransitionPoint", "Utility", null, null, 0.25f)]
    public class LocationTransitionPoint : MonoBehaviour
    {
        public LocationIDs locationID;
        
        [NoTremble, System.NonSerialized]
        public LocationIDs selfLocationID;
    }
}
