/*
 * Attribute naming a state machine's context type and then its enum type. Its argument order is
 * the reverse of State, which takes the enum first.
 */
using System;

namespace Code.Infrastructure.Generators
{
    public class StateMachine : Attribute
    {
        public Type StateMachineContextType;
        public Type StateMachineEnumType;

        public StateMachine(Type stateMachineContextType, Type stateMachineEnumType)
        {
            StateMachineContextType = stateMachineContextType;
            StateMachineEnumType = stateMachineEnumType;
        }
    }
}
