// Stand-in for Windows Workflow Foundation (System.Activities), which neither Mono nor NuGet has here:
// only the members this library calls, and a host that runs activities over a scope of argument values.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Markup;

namespace System.Activities
{
    /// <summary>
    /// An activity; Implementation is public and plain, as Mono's System.Xaml sets no protected or deferred member.
    /// </summary>
    public abstract class Activity
    {
        public Activity Implementation { get; set; }

        internal virtual object Execute(IDictionary<string, object> scope)
        {
            return Implementation.Execute(GetType().GetProperties()
                .Where(p => typeof(Argument).IsAssignableFrom(p.PropertyType))
                .ToDictionary(p => p.Name, p => ((Argument)p.GetValue(this))?.Get(scope)));
        }
    }

    public abstract class Activity<TResult> : Activity
    {
    }

    public abstract class Argument
    {
        internal abstract object Get(IDictionary<string, object> scope);
    }

    /// <summary>
    /// Its Expression's result in the current scope, else its constant.
    /// </summary>
    [ContentProperty("Expression")]
    public class InArgument<T> : Argument
    {
        private readonly T constant;

        public InArgument()
        {
        }

        public InArgument(T constant)
        {
            this.constant = constant;
        }

        public Activity<T> Expression { get; set; }

        public static implicit operator InArgument<T>(T constant)
        {
            return new InArgument<T>(constant);
        }

        internal override object Get(IDictionary<string, object> scope)
        {
            return Expression != null ? Expression.Execute(scope) : constant;
        }
    }

    public static class WorkflowInvoker
    {
        public static void Invoke(Activity activity)
        {
            activity.Execute(new Dictionary<string, object>());
        }
    }
}

namespace System.Activities.Expressions
{
    public class ArgumentValue<T> : Activity<T>
    {
        public string ArgumentName { get; set; }

        internal override object Execute(IDictionary<string, object> scope)
        {
            return scope[ArgumentName];
        }
    }
}

namespace System.Activities.Statements
{
    /// <summary>
    /// Calls the public static method with its parameters' values.
    /// </summary>
    [ContentProperty("Parameters")]
    public class InvokeMethod : Activity
    {
        public Type TargetType { get; set; }

        public string MethodName { get; set; }

        public Collection<Argument> Parameters { get; } = new Collection<Argument>();

        internal override object Execute(IDictionary<string, object> scope)
        {
            try
            {
                var flags = BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static;
                return TargetType.InvokeMember(MethodName, flags, null, null, Parameters.Select(p => p.Get(scope)).ToArray());
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
