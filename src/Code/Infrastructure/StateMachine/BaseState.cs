/*
 * Base for the states the state machine creates: each receives the shared context and the
 * container through Initialize, and its enter and exit hooks do nothing unless overridden.
 */
using Cysharp.Threading.Tasks;
using Reflex.Core;

namespace Code.Infrastructure.StateMachine
{
    public abstract class BaseState<TEnum, TStateMachineContext>
    {
        public abstract TEnum MyState { get; }

        protected TStateMachineContext Context { get; private set; }

        protected Container Container { get; private set; }

        internal void Initialize(TStateMachineContext context, Container container)
        {
            Context = context;
            Container = container;
        }

        public virtual async UniTask EnterState()
        {
        }

        public virtual async UniTask ExitState()
        {
        }
    }
}
