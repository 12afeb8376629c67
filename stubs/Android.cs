// Stand-in for Unity's bridge to Android's Java classes (AndroidJavaObject, AndroidJavaClass), as
// the share intent uses it. The phone is not rebuilt: no Java runs, each call prints one line and
// an object it returns is a plain handle named for the call.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        public void Call(string methodName, params object[] args) { Print("AndroidJavaObject.Call", methodName, args); }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return Handle<T>(className + "." + methodName);
        }

        public override string ToString() { return className; }

        protected static void Print(string call, string name, object[] args)
        {
            Console.WriteLine(call + ": " + string.Join(" ", name, string.Join(", ", args)).TrimEnd());
        }

        protected static T Handle<T>(string name)
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Print("AndroidJavaClass.CallStatic", methodName, args);
            return Handle<T>(className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public T GetStatic<T>(string fieldName)
        {
            Print("AndroidJavaClass.GetStatic", fieldName, new object[0]);
            return Handle<T>(className + "." + fieldName);
        }
    }
}
