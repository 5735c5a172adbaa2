/*
 * Stores a follow target set at runtime; NonSerialized keeps it out of saved data.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace Code.Infrastructure.Audio
{
    public class AudioSourceFollower : MonoBehaviour
    {
        [System.NonSerialized] public Transform FollowTarget;
    }
}
