// Stand-in for UnityEngine.Audio: a mixer with named groups and exposed float parameters.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }

    public class AudioMixer : Object
    {
        public List<AudioMixerGroup> groups = new();
        public Dictionary<string, float> exposedParameters = new();

        /// <summary>
        /// Groups whose name contains the path.
        /// </summary>
        public AudioMixerGroup[] FindMatchingGroups(string subPath) =>
            groups.Where(g => g.name.Contains(subPath)).ToArray();

        public bool GetFloat(string name, out float value) => exposedParameters.TryGetValue(name, out value);

        public bool SetFloat(string name, float value)
        {
            if (!exposedParameters.ContainsKey(name))
                return false;
            exposedParameters[name] = value;
            return true;
        }
    }
}
