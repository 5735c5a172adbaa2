/*
 * Feeds a LocationSegmentPreProcessor the callbacks a map import would make, world spawn first and
 * then point and brush entities. The segment on the root must collect both transition points in
 * processing order and the one trigger, the trigger must link back to the segment, and the
 * InvisibleWall brush must not be listed as a trigger.
 */
using Code.Game.OfficeGame.Location;
using TinyGoose.Tremble;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LocationTests
    {
        [Fact]
        public void TheProcessorFillsTheSegmentWithItsPointsAndTriggers()
        {
            var map = new MapBsp();
            var entity = new BspEntity();
            var root = new GameObject("Map");
            var segment = root.AddComponent<LocationSegment>();
            var first = new GameObject("Point").AddComponent<LocationTransitionPoint>();
            var second = new GameObject("Point").AddComponent<LocationTransitionPoint>();
            var trigger = new GameObject("Trigger").AddComponent<LocationSegmentTrigger>();
            var wall = new GameObject("Wall").AddComponent<InvisibleWall>();

            var processor = new LocationSegmentPreProcessor();
            processor.ProcessWorldSpawnProperties(map, entity, root);
            processor.ProcessPointEntity(map, entity, first.gameObject);
            processor.ProcessPointEntity(map, entity, second.gameObject);
            processor.ProcessBrushEntity(map, entity, trigger.gameObject);
            processor.ProcessBrushEntity(map, entity, wall.gameObject);

            Assert.Equal(new[] { first, second }, segment.transitionPoints);
            Assert.Equal(new[] { trigger }, segment.triggers);
            Assert.Same(segment, trigger.segment);
        }
    }
}
