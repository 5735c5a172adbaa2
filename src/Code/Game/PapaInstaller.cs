using Code.Infrastructure.App;
using Code.Infrastructure.Audio;
using Code.Infrastructure.Audio.Factory;
using Code.Infrastructure.Camera;
using Code.Infrastructure.Generators;
using Code.Infrastructure.Input;
using Code.Infrastructure.Particles;
using Code.Infrastructure.SceneLoader;
using Code.Infrastructure.StateMachine;
using Code.Infrastructure.UI;
using Code.Infrastructure.Volume;
using Cysharp.Threading.Tasks;
using Reflex.Core;
using UnityEngine;

namespace Code.Game
{
    /// <summary>
    /// Installer with no bindings.
    /// </summary>
    public class PapaInstaller : MonoBehaviour, IInstaller
    {
        public void InstallBindings(ContainerBuilder containerBuilder)
        {
        }
    }
}
