// Stand-in for Alchemy's inspector attributes: they only mark fields for the editor.
using System;

namespace Alchemy.Inspector
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class TabGroupAttribute : Attribute
    {
        /// <summary>
        /// The name is dropped; Alchemy's attribute keeps it.
        /// </summary>
        public TabGroupAttribute(string tabName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ShowIfAttribute : Attribute
    {
        public ShowIfAttribute(string condition)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class HideIfAttribute : Attribute
    {
        public HideIfAttribute(string condition)
        {
        }
    }
}
