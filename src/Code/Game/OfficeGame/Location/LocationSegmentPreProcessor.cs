using Code.Infrastructure.Camera;
using TinyGoose.Tremble;
using UnityEngine;

namespace Code.Game.OfficeGame.Location
{
    /// <summary>
    /// Tremble map processor for worldspawn, point and brush entities; every hook is empty.
    /// </summary>
    public class LocationSegmentPreProcessor : MapProcessorBase
    {
        public override void ProcessWorldSpawnProperties(MapBsp mapBsp, BspEntity entity, GameObject rootGameObject)
        {
        }

        public override void ProcessPointEntity(MapBsp mapBsp, BspEntity entity, GameObject point)
        {
        }

        public override void ProcessBrushEntity(MapBsp mapBsp, BspEntity entity, GameObject brush)
        {
        }
    }
}
