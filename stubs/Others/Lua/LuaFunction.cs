// Stand-in for KopiLuaInterface's LuaInterface.LuaFunction: a Lua function handle, calling
// through to the NLua function it wraps (results shaped as in LuaInterface.Lua).
namespace LuaInterface
{
    public class LuaFunction
    {
        private readonly NLua.LuaFunction _function;

        internal LuaFunction(NLua.LuaFunction function)
        {
            _function = function;
        }

        public object[] Call(params object[] args)
        {
            return Lua.Wrap(_function.Call(args));
        }
    }
}
