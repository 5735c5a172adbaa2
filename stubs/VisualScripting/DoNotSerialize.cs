// Stand-in for Unity Visual Scripting's DoNotSerialize attribute: a marker only.
using System;

namespace Unity.VisualScripting
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DoNotSerializeAttribute : Attribute
    {
    }
}
