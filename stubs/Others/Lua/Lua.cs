// Stand-in for KopiLuaInterface's LuaInterface.Lua (Lua 5.1 VM, not a NuGet package): a thin
// wrapper handing on to NLua (Lua 5.4). Results keep the 5.1 shapes the callers unbox: numbers
// come back as double (5.4 gives integers as long) and functions as LuaInterface.LuaFunction.
using System;
using System.Reflection;

namespace LuaInterface
{
    public class Lua : IDisposable
    {
        private readonly NLua.Lua _lua = new NLua.Lua();

        public object this[string fullPath]
        {
            get { return Wrap(_lua[fullPath]); }
            set { _lua[fullPath] = value; }
        }

        public object[] DoString(string chunk)
        {
            return Wrap(_lua.DoString(chunk));
        }

        public LuaFunction RegisterFunction(string path, object target, MethodBase function)
        {
            return new LuaFunction(_lua.RegisterFunction(path, target, function));
        }

        public void Dispose()
        {
            _lua.Dispose();
        }

        internal static object[] Wrap(object[] values)
        {
            if (values == null) return new object[0];
            for (int i = 0; i < values.Length; i++) values[i] = Wrap(values[i]);
            return values;
        }

        private static object Wrap(object value)
        {
            if (value is long l) return (double)l;
            if (value is NLua.LuaFunction f) return new LuaFunction(f);
            return value;
        }
    }
}
