// Stand-in for Ninject, Ninject.Activation and Ninject.Web.Common, which no registry here serves:
// only the members that App_Start/NinjectWebCommon.cs calls, written from that caller.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Ninject.Activation;

namespace Ninject
{
    public interface IKernel : IDisposable
    {
        BindingTo<T> Bind<T>();
        object Get(Type type);
    }

    public class StandardKernel : IKernel, IContext
    {
        internal readonly Dictionary<Type, Func<object>> bindings = new Dictionary<Type, Func<object>>();

        public BindingTo<T> Bind<T>() => new BindingTo<T>(this);

        // A bound type through its binding, an unbound concrete type through its constructor, nothing for the rest.
        public object Get(Type type)
        {
            if (bindings.TryGetValue(type, out var binding))
                return binding();
            var ctor = type.IsAbstract ? null : type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            return ctor?.Invoke(ctor.GetParameters().Select(p => Get(p.ParameterType)).ToArray());
        }

        public void Dispose() => bindings.Clear();
    }

    public class BindingTo<T>
    {
        private readonly StandardKernel kernel;

        public BindingTo(StandardKernel kernel) { this.kernel = kernel; }

        public void To<TImplementation>() where TImplementation : T => kernel.bindings[typeof(T)] = () => kernel.Get(typeof(TImplementation));

        public void ToMethod(Func<IContext, T> method) => kernel.bindings[typeof(T)] = () => method(kernel);
    }
}

namespace Ninject.Activation
{
    // The context that ToMethod's callback gets: here the kernel itself, as the caller reads nothing of it.
    public interface IContext
    {
    }
}

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        private static IKernel kernel;

        public IKernel Kernel => kernel;

        // Makes the kernel and lets MVC build controllers and views through it.
        public void Initialize(Func<IKernel> createKernel)
        {
            kernel = createKernel();
            DependencyResolver.SetResolver(kernel.Get, type => Enumerable.Empty<object>());
        }

        public void ShutDown() => kernel?.Dispose();
    }

    public class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) { }
        public void Dispose() { }
    }

    public class NinjectHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) { }
        public void Dispose() { }
    }

    public class HttpApplicationInitializationHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) { }
        public void Dispose() { }
    }
}
