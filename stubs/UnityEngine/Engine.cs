// Stand-in for UnityEngine's engine types: Time, Debug, Random, CreateAssetMenu, Camera, Canvas,
// colliders, Rigidbody, audio components and ParticleSystem. Nothing is rendered, heard or simulated.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// The host sets this before each frame it steps.
        /// </summary>
        public static float deltaTime { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// Empty here; Unity's Random has Range, value and its other members.
    /// </summary>
    public static class Random
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4,
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize;
        public float fieldOfView;
        public float nearClipPlane;
        public float farClipPlane;
        public CameraClearFlags clearFlags;

        /// <summary>
        /// The first active camera whose GameObject is tagged MainCamera.
        /// </summary>
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera");
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        ScreenSpaceCamera = 1,
        WorldSpace = 2,
    }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public int sortingOrder;
        public float planeDistance;
        public Camera worldCamera;
    }

    public class Collider : Component
    {
    }

    public class CapsuleCollider : Collider
    {
        public float radius;
        public float height;
    }

    public class Rigidbody : Component
    {
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioListener : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        public AudioClip clip;
        public bool loop;
        public float spatialBlend;

        /// <summary>
        /// Stays true until Stop here; in Unity it turns false once a non-looping clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void PlayOneShot(AudioClip oneShotClip) => isPlaying = oneShotClip;

        public void Play() => isPlaying = clip;

        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public MainModule main;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Particles emitted since the last Stop; nothing is simulated.
        /// </summary>
        public int particleCount { get; private set; }

        public void Emit(int count) => particleCount += count;

        public void Play() => isPlaying = true;

        public void Stop()
        {
            isPlaying = false;
            // Unity's Stop by default only stops emitting and lets live particles run out; here
            // the count drops to 0 at once.
            particleCount = 0;
        }

        public struct MainModule
        {
            public float duration;
        }
    }
}
