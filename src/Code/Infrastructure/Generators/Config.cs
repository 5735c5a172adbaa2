/*
 * Attribute marking a config ScriptableObject with its menu path. Configs with several assets set
 * Multiple to true, and both flags default to false.
 */
using System;

namespace Code.Infrastructure.Generators
{
    public class Config : Attribute
    {
        public bool Multiple;
        public bool OnlyLocator;
        public string MenuName;

        public Config(string menuName, bool multiple = false, bool onlyLocator = false)
        {
            MenuName = menuName;
            Multiple = multiple;
            OnlyLocator = onlyLocator;
        }
    }
}
