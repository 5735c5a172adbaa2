using System;

namespace Code.Infrastructure.Generators
{
    /// <summary>
    /// Marks the enum whose values name the scenes.
    /// </summary>
    public class SceneIdEnum : Attribute
    {
    }
}
