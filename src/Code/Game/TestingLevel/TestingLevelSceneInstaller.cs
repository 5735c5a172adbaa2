using System;
using Code.Infrastructure.App;
using Code.Infrastructure.Audio;
using Code.Infrastructure.Audio.Debugger;
using Code.Infrastructure.Audio.Factory;
using Code.Infrastructure.Audio.Input;
using Code.Infrastructure.Audio.Providers;
using Code.Infrastructure.UI.Screens.SFXDebugger;
using Code.Infrastructure.UI.View;
using Cysharp.Threading.Tasks;
using Cysharp.Threading.Tasks.Linq;
using Reflex.Core;
using UnityEngine;

namespace Code.Game.TestingLevel
{
    /// <summary>
    /// Scene installer for the testing level; binds nothing into the container.
    /// </summary>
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
