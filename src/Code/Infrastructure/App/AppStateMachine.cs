/*
 * Declares the app state machine over AppStates; its constructor points the inherited context's
 * StateMachine back at this very instance.
 */
using Code.Infrastructure.StateMachine;

namespace Code.Infrastructure.App
{
    [Generators.StateMachine(typeof(AppStateMachineContext), typeof(AppStates))]
    public class AppStateMachine : AbstractStateMachine<AppStates, AppStateMachineContext>
    {
        public AppStateMachine()
        {
            StateMachineContext.StateMachine = this;
        }
    }
}
