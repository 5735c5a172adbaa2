/*
 * Map root component holding its location ID plus the transition points and trigger brushes that
 * LocationSegmentPreProcessor gathers at import; each gathered trigger links back to its segment.
 */
using System.Collections.Generic;
using TinyGoose.Tremble;
using UnityEngine;

namespace Code.Game.OfficeGame.Location
{
    public class LocationSegment : Worldspawn
    {
        public LocationIDs locationID;
        public List<LocationTransitionPoint> transitionPoints;
        public List<LocationSegmentTrigger> triggers;
    }

    [BrushEntity("LocationSegmentTrigger", null, BrushType.Trigger)]
    public class LocationSegmentTrigger : MonoBehaviour, IOnImportFromMapEntity
    {
        public LocationSegment segment;
        
        public void OnImportFromMapEntity(MapBsp mapBsp, BspEntity entity)
        {
        }
    }
}
