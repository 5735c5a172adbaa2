using System;

namespace Code.Infrastructure.Generators
{
    /// <summary>
    /// Marks the enum whose names are the mixer groups.
    /// </summary>
    public class AudioMixerEnum : Attribute
    {
    }
}
