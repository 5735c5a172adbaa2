/*
 * Scene installer for the testing level; InstallBindings adds no bindings and Dispose releases
 * nothing.
 */
using System;
using Code.Infrastructure.App;
using Code.Infrastructure.Audio;
using Code.Infrastructure.Audio.Factory;
using Cysharp.Threading.Tasks;
using Reflex.Core;
using UnityEngine;

namespace Code.Game.TestingLevel
{
    public class TestingLevelSceneInstaller : MonoBehaviour, IInstaller, IDisposable
    {
        public void InstallBindings(ContainerBuilder containerBuilder)
        {
        }

        public void Dispose()
        {
        }
    }
}
