/*
 * Runs during map import: the worldspawn call stores the root's LocationSegment, and the later
 * point and brush calls add to that segment's lists, so the worldspawn must be processed before
 * any point or brush.
 */
using Code.Infrastructure.Camera;
using TinyGoose.Tremble;
using UnityEngine;

namespace Code.Game.OfficeGame.Location
{
    /// <summary>
    /// Tremble map processor: fills the map root's LocationSegment with its transition points and
    /// trigger brushes.
    /// </summary>
    public class LocationSegmentPreProcessor : MapProcessorBase
    {
        private LocationSegment _segment;

        public override void ProcessWorldSpawnProperties(MapBsp mapBsp, BspEntity entity, GameObject rootGameObject)
        {
            _segment = rootGameObject.GetComponent<LocationSegment>();
        }

        public override void ProcessPointEntity(MapBsp mapBsp, BspEntity entity, GameObject point)
        {
            var transitionPoint = point.GetComponent<LocationTransitionPoint>();
            if (transitionPoint)
                _segment.transitionPoints.Add(transitionPoint);
        }

        public override void ProcessBrushEntity(MapBsp mapBsp, BspEntity entity, GameObject brush)
        {
            var trigger = brush.GetComponent<LocationSegmentTrigger>();
            // Brushes without a segment trigger are skipped; each trigger gets a back-reference to
            // the segment it is added to.
            if (!trigger)
                return;
            trigger.segment = _segment;
            _segment.triggers.Add(trigger);
        }
    }
}
