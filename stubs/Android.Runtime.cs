// Stand-in for Android's .NET binding (Mono.Android): the runtime hooks that a generated
// Resource.Designer.cs calls, and Java.Lang's Object and Runnable. Nothing here is Android's code.
using System;

namespace Android.Runtime
{
    /// <summary>Names the app's Resource class, as the generated designer file does.</summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) { FullName = fullName; }
        public string FullName { get; }
        public bool IsApplication { get; set; }
    }

    public static class ResourceIdManager
    {
        /// <summary>Resource values are final here: there are no libraries to renumber.</summary>
        public static void UpdateIdValues() { }
    }
}

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public virtual void Dispose() { }
    }

    public class Runnable : Object
    {
        private readonly Action action;
        public Runnable(Action action) { this.action = action; }
        public void Run() { action(); }
    }
}
