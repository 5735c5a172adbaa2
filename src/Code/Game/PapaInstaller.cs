/*
 * Each AddSingleton call lists one concrete type followed by the contracts it resolves as, so a
 * service's main and initializer interfaces return the same instance. After the build, StartApp
 * awaits the config loads one by one before switching state.
 */
using Code.Game.Gameplay.Player.Factory;
using Code.Infrastructure.App;
using Code.Infrastructure.AssetManagement;
using Code.Infrastructure.Audio;
using Code.Infrastructure.Audio.Factory;
using Code.Infrastructure.Camera;
using Code.Infrastructure.Configs;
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
    /// Binds the app's services; once the container is built it runs their initializers and enters
    /// AppStates.Testing.
    /// </summary>
    public class PapaInstaller : MonoBehaviour, IInstaller
    {
        public void InstallBindings(ContainerBuilder containerBuilder)
        {
            containerBuilder.AddSingleton(typeof(ConfigLocator), typeof(IConfigLocator));
            containerBuilder.AddSingleton(typeof(GameObjectFactory<UIPanel>), typeof(IGameObjectFactory<UIPanel>));
            containerBuilder.AddSingleton(typeof(GameObjectFactory<UnityEngine.Rendering.Volume>),
                typeof(IGameObjectFactory<UnityEngine.Rendering.Volume>));
            containerBuilder.AddSingleton(typeof(GameObjectFactory<Transform>), typeof(IGameObjectFactory<Transform>));
            // Initializer interfaces expose the load step that StartApp calls on the same service
            // instance.
            containerBuilder.AddSingleton(typeof(AudioService), typeof(IAudioService), typeof(IAudioServiceInitializer));
            containerBuilder.AddSingleton(typeof(AudioSourcePool), typeof(IAudioSourcePool),
                typeof(IAudioSourcePoolInitializer));
            containerBuilder.AddSingleton(typeof(AudioFactory), typeof(IAudioFactory), typeof(IAudioFactoryInitializer));
            containerBuilder.AddSingleton(typeof(UIFactory), typeof(IUIFactory), typeof(IUIFactoryInitializer));
            containerBuilder.AddSingleton(typeof(VolumeFactory), typeof(IVolumeFactory),
                typeof(IVolumeFactoryInitializer));
            containerBuilder.AddSingleton(typeof(VolumeService), typeof(IVolumeService));
            containerBuilder.AddSingleton(typeof(SceneLoader), typeof(ISceneLoader), typeof(ISceneContainerManager),
                typeof(ICustomSceneManagerInitializer));
            containerBuilder.AddSingleton(typeof(InputService), typeof(IInputService), typeof(IInputServiceInitializer));
            containerBuilder.AddSingleton(typeof(ParticlePoolManager), typeof(IParticlePoolManagerForFabric),
                typeof(IParticlePoolManagerForService));
            containerBuilder.AddSingleton(typeof(ParticleLoader), typeof(IParticleLoader),
                typeof(IParticleLoaderInitializer));
            containerBuilder.AddSingleton(typeof(ParticleService), typeof(IParticleService));
            // CameraStateMachine and AppStateMachine are bound under their own types, so consumers
            // resolve the concrete classes, as AppStateMachineContext does for the camera.
            containerBuilder.AddSingleton(typeof(CameraStateMachine));
            containerBuilder.AddSingleton(typeof(CameraFactory), typeof(ICameraFactory));
            containerBuilder.AddSingleton(typeof(PlayerFactory), typeof(IPlayerFactory));
            containerBuilder.AddSingleton(typeof(AppStateMachine));
            // Forget discards the task, so the callback returns without waiting for the loads, and
            // StartApp's exceptions do not reach the builder.
            containerBuilder.OnContainerBuilt += container => StartApp(container).Forget();
        }

        private static async UniTask StartApp(Container container)
        {
            // Each step awaits the previous one, so a failed load stops the sequence and the state
            // switch never runs; AudioService's playback and fade calls read the mixer loaded
            // here.
            await container.Resolve<IAudioServiceInitializer>().LoadMixerAsset();
            await container.Resolve<IAudioSourcePoolInitializer>().LoadConfigs();
            await container.Resolve<IAudioFactoryInitializer>().LoadConfigs();
            await container.Resolve<IUIFactoryInitializer>().LoadConfigs();
            await container.Resolve<IVolumeFactoryInitializer>().LoadConfigs();
            await container.Resolve<IInputServiceInitializer>().LoadConfigs();
            await container.Resolve<IParticleLoaderInitializer>().LoadConfigs();
            await container.Resolve<ICustomSceneManagerInitializer>().LoadConfigs();
            // The switch comes last, so AppStates.Testing starts only after all eight loads above
            // have completed.
            await container.Resolve<AppStateMachine>().SwitchState(AppStates.Testing);
        }
    }
}
