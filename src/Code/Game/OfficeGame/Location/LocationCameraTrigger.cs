/*
 * Trigger brush entity for Tremble maps; its import callback does nothing, so the brush carries
 * only its trigger type.
 */
using Code.Infrastructure.Camera;
using ObservableCollections;
using TinyGoose.Tremble;
using UnityEngine;
using Reflex.Attributes;

namespace Code.Game.OfficeGame.Location
{
    [BrushEntity(null, null, BrushType.Trigger)]
    public class LocationCameraTrigger : MonoBehaviour, IOnImportFromMapEntity
    {
        public void OnImportFromMapEntity(MapBsp mapBsp, BspEntity entity)
        {
        }
        
    }
}
