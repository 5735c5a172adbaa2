/*
 * Entering AppStates.Testing builds the camera and then the player. It resolves the camera factory
 * from Container and awaits creation of the camera state machine. It then takes the machine's
 * current state as the open-movement state and sets the newly created player as that state's
 * target. ExitState does nothing.
 */
using System.Threading;
using Code.Game.Gameplay.Player;
using Code.Game.Gameplay.Player.Factory;
using Code.Infrastructure.App;
using Code.Infrastructure.Camera;
using Code.Infrastructure.Configs;
using Code.Infrastructure.Generators;
using Code.Infrastructure.SceneLoader;
using Code.Infrastructure.StateMachine;
using Code.OfficeGame.Player;
using Cysharp.Threading.Tasks;
using Reflex.Attributes;
using UnityEngine.SceneManagement;

namespace Code.Game.TestingLevel
{
    [State(typeof(AppStates), typeof(AppStateMachineContext))]
    public class TestingState : BaseState<AppStates,AppStateMachineContext>
    {
        public override AppStates MyState => AppStates.Testing;

        public override async UniTask EnterState()
        {
            // The token source is passed only to the player factory and is not stored, so nothing
            // here cancels it later.
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            
           ICameraFactory cameraFactory = Container.Resolve<ICameraFactory>();
           
          // Creation is awaited before CameraStateMachine is resolved on the next line, so the
          // machine is read only after the factory has finished.
          var cameraLoadedData = await cameraFactory.CreateCameraStateMachine();

          CameraStateMachine cameraStateMachine = Container.Resolve<CameraStateMachine>();
          
          // The direct cast throws InvalidCastException unless the machine's current state is
          // OpenMovementCameraState once creation ends.
          OpenMovementCameraState openMovementCameraState = (OpenMovementCameraState)cameraStateMachine.CurrentBaseState;
          LocationTransitionState locationTransition = (LocationTransitionState)cameraStateMachine.GetState(CameraMode.LocationTransition);
          
          // The awaited result of the player factory becomes the camera target.
          openMovementCameraState.SetTarget(await Container.Resolve<IPlayerFactory>().Create(cancellationTokenSource));
        }
        
        public override async UniTask ExitState()
        {
            
        }
    }
}
