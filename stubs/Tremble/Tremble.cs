// Stand-in for Tremble (TinyGoose.Tremble), the map importer: its entity attributes, import hooks
// and the processor base that the importer calls for each entity of a map.
using System;
using UnityEngine;

namespace TinyGoose.Tremble
{
    public enum BrushType
    {
        Solid,
        Trigger,
        Invisible,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BrushEntityAttribute : Attribute
    {
        public BrushEntityAttribute(string name, string category, BrushType type)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PointEntityAttribute : Attribute
    {
        public PointEntityAttribute(string name, string category, string colour, string sprite, float size)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class NoTrembleAttribute : Attribute
    {
    }

    public class MapBsp
    {
    }

    public class BspEntity
    {
    }

    /// <summary>
    /// The component on a map's root GameObject.
    /// </summary>
    public class Worldspawn : MonoBehaviour
    {
    }

    public interface IOnImportFromMapEntity
    {
        void OnImportFromMapEntity(MapBsp mapBsp, BspEntity entity);
    }

    /// <summary>
    /// The importer calls ProcessWorldSpawnProperties first, then the hook of each point and brush
    /// entity.
    /// </summary>
    public abstract class MapProcessorBase
    {
        public virtual void ProcessWorldSpawnProperties(MapBsp mapBsp, BspEntity entity, GameObject rootGameObject)
        {
        }

        public virtual void ProcessPointEntity(MapBsp mapBsp, BspEntity entity, GameObject point)
        {
        }

        public virtual void ProcessBrushEntity(MapBsp mapBsp, BspEntity entity, GameObject brush)
        {
        }
    }
}
