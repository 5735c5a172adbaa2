/*
 * Attribute tying a state class to its state enum and context type. Camera states set
 * ManualInherit to true, while TestingState leaves it false and names BaseState as its base
 * itself.
 */
using System;

namespace Code.Infrastructure.Generators
{
    public class State : Attribute
    {
        public Type StateEnum;
        public Type StateMachineContext;
        public bool ManualInherit;

        public State(Type stateEnum, Type stateMachineContext, bool manualInherit = false)
        {
            StateEnum = stateEnum;
            StateMachineContext = stateMachineContext;
            ManualInherit = manualInherit;
        }
    }
}
