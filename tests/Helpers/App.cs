/*
 * Until polls a test's condition every 10 ms and throws TimeoutException once five seconds have
 * passed.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Code.Game;
using Reflex.Core;
using UnityEngine;

namespace Tests.Helpers
{
    /// <summary>
    /// Starts the app as the host does, in a scene cleared of earlier tests' objects.
    /// </summary>
    public static class App
    {
        public static Container Start()
        {
            // Each GameObject has a Transform, so this reaches every object the stub's search
            // sees; destroying a parent already takes its children, and the later calls on them
            // return at once.
            foreach (var transform in UnityEngine.Object.FindObjectsOfType<Transform>())
                UnityEngine.Object.Destroy(transform.gameObject);
            var builder = new ContainerBuilder();
            new GameObject("ProjectScope").AddComponent<PapaInstaller>().InstallBindings(builder);
            return builder.Build();
        }

        public static async Task Until(Func<bool> condition)
        {
            var wait = Stopwatch.StartNew();
            while (!condition())
            {
                if (wait.Elapsed > TimeSpan.FromSeconds(5))
                    throw new TimeoutException();
                await Task.Delay(10);
            }
        }
    }
}
