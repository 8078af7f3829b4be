// Stand-in for WebActivatorEx, which no registry here serves: runs the methods that the
// assembly attributes name, before the application starts and when it shuts down.
using System;
using System.Reflection;

[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    public abstract class ActivationMethodAttribute : Attribute
    {
        private readonly Type type;
        private readonly string methodName;

        protected ActivationMethodAttribute(Type type, string methodName)
        {
            this.type = type;
            this.methodName = methodName;
        }

        public void Invoke() => type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class PreApplicationStartMethodAttribute : ActivationMethodAttribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ApplicationShutdownMethodAttribute : ActivationMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    public static class ActivationManager
    {
        public static void Run()
        {
            var assembly = typeof(ActivationManager).Assembly;
            // This stub runs only its own assembly's attributes, in reflection order, and runs
            // shutdown methods on domain unload, whereas WebActivatorEx scans the application's
            // assemblies and sorts by each attribute's Order.
            foreach (var start in assembly.GetCustomAttributes<PreApplicationStartMethodAttribute>())
                start.Invoke();
            AppDomain.CurrentDomain.DomainUnload += (sender, e) =>
            {
                foreach (var stop in assembly.GetCustomAttributes<ApplicationShutdownMethodAttribute>())
                    stop.Invoke();
            };
        }
    }
}
