using System;
using System.Collections.Generic;
using Code.Infrastructure.Utils;
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.StateMachine
{
    public class AbstractStateMachine<TStateEnum, TStateMachineContext>
        where TStateMachineContext : new()
    {
        protected Dictionary<TStateEnum, BaseState<TStateEnum, TStateMachineContext>> States;
        protected Dictionary<TStateEnum, Type> StatesTypes;

        public TStateEnum CurrentState { get; protected set; }
        public TStateEnum NextState { get; protected set; }

        /// <summary>
        /// The dictionary indexer throws if CurrentState has no entry in States.
        /// </summary>
        public BaseState<TStateEnum, TStateMachineContext> CurrentBaseState => States[CurrentState];
        protected TStateMachineContext StateMachineContext { get; }

        public virtual async UniTask SwitchState(TStateEnum nextState)
        {
            // The outgoing state exits fully before any state is entered.
            if (CurrentBaseState != null)
            {
                await CurrentBaseState.ExitState();
            }

            // NextState is recomputed from the enum values and CurrentState only when the two are
            // equal.
            if (NextState.Equals(CurrentState))
            {
                CurrentState = NextState;
                NextState = EnumUtil.GetValues<TStateEnum>().Next(CurrentState);
            }

            // The requested state is entered whatever NextState holds.
            CurrentState = nextState;
            await CurrentBaseState.EnterState();
        }
    }
}
