/*
 * Implements any interface T at run time through DispatchProxy. Create returns the Fake, with the
 * proxy itself in Object. On registers an answer per method name. Invoke logs each call's name in
 * Calls and returns the registered answer, or else a default for the return type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace PrideFen.Tests
{
    /// <summary>
    /// An implementation of any interface whose methods answer what the test gives them by
    /// name, and otherwise the default (a completed task for async methods).
    /// </summary>
    public class Fake<T> : DispatchProxy where T : class
    {
        /// <summary>
        /// Keyed by method name alone, so overloads share one answer, and a later On for the same
        /// name replaces the earlier one.
        /// </summary>
        private readonly Dictionary<string, Func<object[], object>> _answers = new Dictionary<string, Func<object[], object>>();

        public List<string> Calls { get; } = new List<string>();

        public T Object { get; private set; }

        public static Fake<T> Create()
        {
            T proxy = DispatchProxy.Create<T, Fake<T>>();
            // The proxy is an instance of Fake<T>, so it can be cast back through object.
            var fake = (Fake<T>)(object)proxy;
            fake.Object = proxy;
            return fake;
        }

        public Fake<T> On(string pMethod, Func<object[], object> pAnswer)
        {
            _answers[pMethod] = pAnswer;
            return this;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            Calls.Add(targetMethod.Name);
            Func<object[], object> answer;
            if (_answers.TryGetValue(targetMethod.Name, out answer))
            {
                return answer(args);
            }
            return Default(targetMethod.ReturnType);
        }

        private static object Default(Type pType)
        {
            if (pType == typeof(void))
            {
                return null;
            }
            if (pType == typeof(Task))
            {
                return Task.CompletedTask;
            }
            if (pType.IsGenericType && pType.GetGenericTypeDefinition() == typeof(Task<>))
            {
                var result = Default(pType.GetGenericArguments()[0]);
                // Builds Task.FromResult for the inner type with that type's default, so
                // Task<bool> completes with false and Task<string> with null.
                return typeof(Task).GetMethod("FromResult").MakeGenericMethod(pType.GetGenericArguments()[0]).Invoke(null, new[] { result });
            }
            // Value types get their zero value and reference types get null.
            return pType.IsValueType ? Activator.CreateInstance(pType) : null;
        }
    }
}
