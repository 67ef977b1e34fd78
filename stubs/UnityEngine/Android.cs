// Stand-in for the Android device behind Unity's Java bridge. Each Java object keeps its class,
// its constructor arguments and every call made on it, and logs them. java.io.File answers "exists"
// from the disk; a static field of a Java class is a string named after it, or one shared object.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public static readonly List<AndroidJavaObject> Created = new List<AndroidJavaObject>();
        private static readonly Dictionary<string, AndroidJavaObject> _statics = new Dictionary<string, AndroidJavaObject>();

        public readonly string ClassName;
        public readonly object[] Arguments;
        public readonly List<KeyValuePair<string, object[]>> Calls = new List<KeyValuePair<string, object[]>>();

        public AndroidJavaObject(string className, params object[] args)
        {
            ClassName = className;
            Arguments = args;
            Created.Add(this);
            Debug.Log("Java: new " + className + "(" + string.Join(", ", args) + ")");
        }

        public void Call(string methodName, params object[] args)
        {
            Calls.Add(new KeyValuePair<string, object[]>(methodName, args));
            Debug.Log("Java: " + ClassName + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            if (ClassName == "java.io.File" && methodName == "exists")
                return (T)(object)File.Exists((string)Arguments[0]);
            return (T)(object)this;
        }

        public T GetStatic<T>(string fieldName)
        {
            var key = ClassName + "." + fieldName;
            if (typeof(T) == typeof(string))
                return (T)(object)key;
            if (!_statics.ContainsKey(key))
                _statics[key] = new AndroidJavaObject(key);
            return (T)(object)_statics[key];
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (T)(object)new AndroidJavaObject(ClassName, args);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
