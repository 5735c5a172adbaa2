/*
 * Brush entity imported with the Invisible brush type; its import callback does nothing.
 */
using TinyGoose.Tremble;
using UnityEngine;

namespace Code.Game.OfficeGame.Location
{
    [BrushEntity(null, null, BrushType.Invisible)]
    public class InvisibleWall : MonoBehaviour, IOnImportFromMapEntity
    {
        public void OnImportFromMapEntity(MapBsp mapBsp, BspEntity entity)
        {
        }
    }
}
