// Stand-in for UnityEngine.AndroidJavaObject (Unity engine, not available off-device): there is no Java
// VM here; making one works, calling into it throws.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private readonly string _className;

        public AndroidJavaObject(string className, params object[] args) { _className = className; }

        private Exception NoJava(string member) { return new NotSupportedException("No Java VM off-device: " + _className + "." + member); }

        public void CallStatic(string methodName, params object[] args) { throw NoJava(methodName); }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { throw NoJava(methodName); }
        public ReturnType Call<ReturnType>(string methodName, params object[] args) { throw NoJava(methodName); }
        public FieldType GetStatic<FieldType>(string fieldName) { throw NoJava(fieldName); }

        public void Dispose() { }
    }
}
