using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.StateMachine
{
    public abstract class BaseState<TEnum, TStateMachineContext>
    {
        public abstract TEnum MyState { get; }

        protected TStateMachineContext Context { get; }

        /// <summary>
        /// Both hooks finish at once by default, so subclasses override only what they need.
        /// </summary>
        public virtual async UniTask EnterState()
        {
        }

        public virtual async UniTask ExitState()
        {
        }
    }
}
