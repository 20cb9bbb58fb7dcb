// Stand-in for the Java bridge the Android bindings rest on (Java.Lang.Object and the exceptions,
// the Android.Runtime attributes, IJavaObject and JavaCast, Java.Interop.Export). There is no Java
// VM here: every "Java" object is a plain .NET object.
using System;
using System.Collections.Generic;

namespace Java.Lang
{
    public interface ICharSequence : IEnumerable<char>
    {
        int Length();
        char CharAt(int index);
    }

    public class Object : IDisposable, Android.Runtime.IJavaObject
    {
        public Object() { }
        public Object(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) { }
        public IntPtr Handle => IntPtr.Zero;
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool disposing) { }

        public static implicit operator Object(string value) => value == null ? null : new Boxed(value);
        public static implicit operator Object(int value) => new Boxed(value);
        public static implicit operator Object(long value) => new Boxed(value);
        public static implicit operator Object(bool value) => new Boxed(value);
        public static implicit operator Object(double value) => new Boxed(value);
        public static explicit operator string(Object value) => value?.ToString();
        internal static Object Wrap(object value) => value == null ? null : value as Object ?? new Boxed(value);

        /// <summary>The .NET value a boxed Java value carries (string, int, ...).</summary>
        public virtual object Value => this;

        sealed class Boxed : Object
        {
            readonly object _value;
            public Boxed(object value) { _value = value; }
            public override object Value => _value;
            public override string ToString() => _value?.ToString();
            public override bool Equals(object obj) => obj is Boxed b ? Equals(_value, b._value) : Equals(_value, obj);
            public override int GetHashCode() => _value?.GetHashCode() ?? 0;
        }
    }

    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, System.Exception inner) : base(message, inner) { }
        public void PrintStackTrace() => Console.Error.WriteLine(ToString());
    }

    public class RuntimeException : Throwable
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException() { }
        public IllegalArgumentException(string message) : base(message) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
    }
}

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute() { }
        public ExportAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) { Name = name; }
        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
    }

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
