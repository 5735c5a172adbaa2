/*
 * A generic state machine: when the Reflex container injects it, it creates one instance of every
 * class in its own assembly whose State attribute names the same enum and context types, keyed by
 * the state each reports. All states share one context, and SwitchState awaits the old state's
 * exit before the new state's enter.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Code.Infrastructure.Generators;
using Code.Infrastructure.Utils;
using Cysharp.Threading.Tasks;
using Reflex.Attributes;
using Reflex.Core;
using Reflex.Injectors;

namespace Code.Infrastructure.StateMachine
{
    public class AbstractStateMachine<TStateEnum, TStateMachineContext>
        where TStateMachineContext : new()
    {
        protected Dictionary<TStateEnum, BaseState<TStateEnum, TStateMachineContext>> States;
        protected Dictionary<TStateEnum, Type> StatesTypes;

        public TStateEnum CurrentState { get; protected set; }
        public TStateEnum NextState { get; protected set; }

        public BaseState<TStateEnum, TStateMachineContext> CurrentBaseState => States[CurrentState];
        protected TStateMachineContext StateMachineContext { get; }

        protected AbstractStateMachine()
        {
            StateMachineContext = new TStateMachineContext();
        }

        /// <summary>
        /// Fills the context from the container and registers one instance of each [State] class of
        /// this enum and context type.
        /// </summary>
        [Inject]
        private void CreateStates(Container container)
        {
            // The context is filled before any state is created, so states receive it ready.
            AttributeInjector.Inject(StateMachineContext, container);
            States = new Dictionary<TStateEnum, BaseState<TStateEnum, TStateMachineContext>>();
            StatesTypes = new Dictionary<TStateEnum, Type>();
            foreach (var type in GetType().Assembly.GetTypes())
            {
                var state = type.GetCustomAttribute<State>();
                if (state == null || state.StateEnum != typeof(TStateEnum) ||
                    state.StateMachineContext != typeof(TStateMachineContext))
                    continue;

                // Each matched type needs a public parameterless constructor and must derive from
                // this BaseState, or the creation or the cast throws.
                var instance = (BaseState<TStateEnum, TStateMachineContext>)Activator.CreateInstance(type);
                instance.Initialize(StateMachineContext, container);
                States[instance.MyState] = instance;
                StatesTypes[instance.MyState] = type;
            }
        }

        public virtual async UniTask SwitchState(TStateEnum nextState)
        {
            if (CurrentBaseState != null)
            {
                await CurrentBaseState.ExitState();
            }

            // Both properties start at the enum default, so the first switch advances NextState
            // one step: with values A, B, C, switching from A to C leaves NextState at B.
            if (NextState.Equals(CurrentState))
            {
                CurrentState = NextState;
                NextState = EnumUtil.GetValues<TStateEnum>().Next(CurrentState);
            }

            CurrentState = nextState;
            await CurrentBaseState.EnterState();
        }
    }
}
