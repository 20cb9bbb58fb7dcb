// Stand-in for the Java bridge the Android bindings rest on (Java.Lang.Object and the exceptions,
// the Android.Runtime GeneratedEnum attribute, IJavaObject and JavaCast, Java.Interop.Export).
// There is no Java VM here: every "Java" object is a plain .NET object.
using System;
using System.Collections.Generic;

namespace Java.Lang
{
    public interface ICharSequence : IEnumerable<char>
    {
    }

    public class Object : IDisposable, Android.Runtime.IJavaObject
    {
        public Object() { }
        public void Dispose() { GC.SuppressFinalize(this); }

        public static implicit operator Object(string value) => value == null ? null : new Boxed(value);
        internal static Object Wrap(object value) => value == null ? null : value as Object ?? new Boxed(value);

        sealed class Boxed : Object
        {
            readonly object _value;
            public Boxed(object value) { _value = value; }
            public override string ToString() => _value?.ToString();
            public override bool Equals(object obj) => obj is Boxed b ? Equals(_value, b._value) : Equals(_value, obj);
            public override int GetHashCode() => _value?.GetHashCode() ?? 0;
        }
    }

    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public void PrintStackTrace() => Console.Error.WriteLine(ToString());
    }

    public class RuntimeException : Throwable
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message) { }
    }
}

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public static class Extensions
    {
        /// <summary>Java's checked cast; here a plain .NET cast.</summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
            => instance == null ? null : (TResult)(object)instance;
    }

    /// <summary>Runtime id fix-ups of a resource designer: ids here are the designer's constants, so nothing changes.</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}
