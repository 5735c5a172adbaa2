// Stand-in for Reflex (Reflex.Core, Reflex.Attributes, Reflex.Injectors): singletons bound under
// their contracts, made on first resolve and filled through their [Inject] members; child containers
// fall back to their parent; a container resolves itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Reflex.Attributes;
using Reflex.Injectors;

namespace Reflex.Attributes
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    public class InjectAttribute : Attribute
    {
    }
}

namespace Reflex.Core
{
    public interface IInstaller
    {
        void InstallBindings(ContainerBuilder containerBuilder);
    }

    public class ContainerBuilder
    {
        internal readonly List<Container.Binding> Bindings = new();
        internal Container Parent;

        public event Action<Container> OnContainerBuilt;

        public ContainerBuilder SetParent(Container parent)
        {
            Parent = parent;
            return this;
        }

        public ContainerBuilder AddSingleton(Type concrete, params Type[] contracts)
        {
            Bindings.Add(new Container.Binding(concrete, null, contracts.Length > 0 ? contracts : new[] { concrete }));
            return this;
        }

        public ContainerBuilder AddSingleton(object instance, params Type[] contracts)
        {
            var type = instance.GetType();
            Bindings.Add(new Container.Binding(type, instance, contracts.Length > 0 ? contracts : new[] { type }));
            return this;
        }

        public Container Build()
        {
            var container = new Container(Parent, Bindings);
            OnContainerBuilt?.Invoke(container);
            return container;
        }
    }

    public class Container : IDisposable
    {
        private readonly Container parent;
        private readonly Dictionary<Type, Binding> bindings = new();
        private readonly List<object> made = new();

        internal Container(Container parent, IEnumerable<Binding> bindingList)
        {
            this.parent = parent;
            foreach (var binding in bindingList)
            foreach (var contract in binding.Contracts)
                bindings[contract] = binding;
        }

        public T Resolve<T>() => (T)Resolve(typeof(T));

        public object Resolve(Type contract)
        {
            if (contract == typeof(Container))
                return this;
            if (bindings.TryGetValue(contract, out var binding))
                return binding.Get(this);
            if (parent != null)
                return parent.Resolve(contract);
            throw new InvalidOperationException($"Nothing is bound to {contract}");
        }

        /// <summary>
        /// Disposes the singletons this container made.
        /// </summary>
        public void Dispose()
        {
            foreach (var disposable in made.OfType<IDisposable>())
                disposable.Dispose();
            made.Clear();
        }

        internal class Binding
        {
            private readonly Type concrete;
            private object instance;

            public Binding(Type concrete, object instance, Type[] contracts)
            {
                this.concrete = concrete;
                this.instance = instance;
                Contracts = contracts;
            }

            public Type[] Contracts { get; }

            public object Get(Container container)
            {
                if (instance != null)
                    return instance;
                // Only a parameterless constructor is used here, so the object's dependencies
                // arrive through [Inject] members alone; Reflex picks a constructor and resolves
                // its parameters from the container.
                instance = Activator.CreateInstance(concrete, true);
                container.made.Add(instance);
                AttributeInjector.Inject(instance, container);
                return instance;
            }
        }
    }
}

namespace Reflex.Injectors
{
    public static class AttributeInjector
    {
        /// <summary>
        /// Fills the [Inject] fields and properties of the object and calls its [Inject] methods,
        /// base classes first.
        /// </summary>
        public static void Inject(object obj, Core.Container container)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                                       BindingFlags.DeclaredOnly;
            var types = new Stack<Type>();
            for (var type = obj.GetType(); type != null; type = type.BaseType)
                types.Push(type);
            foreach (var type in types)
            {
                foreach (var field in type.GetFields(flags).Where(IsInjected))
                    field.SetValue(obj, container.Resolve(field.FieldType));
                foreach (var property in type.GetProperties(flags).Where(IsInjected))
                    property.SetValue(obj, container.Resolve(property.PropertyType));
                foreach (var method in type.GetMethods(flags).Where(IsInjected))
                    method.Invoke(obj, method.GetParameters().Select(p => container.Resolve(p.ParameterType)).ToArray());
            }
        }

        private static bool IsInjected(MemberInfo member) => member.IsDefined(typeof(InjectAttribute));
    }
}
