/*
 * Wraps one LuaInterface interpreter. Construction publishes the player game as the Lua global
 * player and registers the app controller's LuaName-tagged methods. The evaluators wrap caller
 * text in a Lua chunk, run it with DoString and cast the first returned value.
 * CachedEvaluateExpression compiles each distinct text once and reuses the result, while
 * EvaluateExpression recompiles on every call with the variables injected as locals. Lua errors
 * and cast failures inside the try blocks are logged and become false or default(T).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using SOLVEDEX;

public class LuaManager
{
    #region Core
    private readonly LuaInterface.Lua _lvm;

    public LuaManager(AppController appController)
    {
        _lvm = new LuaInterface.Lua();
        // The value is read once here, so later changes to what GetPlayerGame returns never reach
        // Lua.
        _lvm["player"] = appController.PlayerGameManager.GetPlayerGame();
        _builder = new StringBuilder(255);
        // TService is inferred as AppController and the instance is non-null, so the controller's
        // public instance methods carrying LuaName are bound to it.
        BindService(appController);
    }
    public void BindGlobal()
    {
        MethodInfo[] methodInfos = typeof(LuaBinding).GetMethods();
        foreach (MethodInfo mi in methodInfos)
        {
            _lvm.RegisterFunction(mi.Name, null, mi);
        }
    }
    public void BindService<TService>(TService instance) where TService : class
    {
        // A null instance selects public static methods, otherwise public instance methods. Either
        // way only methods carrying LuaNameAttribute are kept, and each is registered under the
        // attribute's Path.
        MethodInfo[] methodInfos = typeof(TService).GetMethods(ReferenceEquals(null, instance) ? BindingFlags.Public | BindingFlags.Static : BindingFlags.Public | BindingFlags.Instance)
            .Where(a => a.GetCustomAttributes(typeof(LuaNameAttribute), true).Any())
            .ToArray();
        for (int i = 0; i < methodInfos.Length; i++)
        {
            MethodInfo mi = methodInfos[i];
            string name = mi.GetCustomAttributes(typeof(LuaNameAttribute), false).Cast<LuaNameAttribute>().First().Path;
            _lvm.RegisterFunction(name, instance, mi);
        }
    }
    #endregion

    #region Expression
    /// <summary>
    /// Keyed by exact expression text. Entries are only ever added, one per distinct expression
    /// that compiles.
    /// </summary>
    private readonly Dictionary<Key, LuaInterface.LuaFunction> _cache = new Dictionary<Key, LuaInterface.LuaFunction>();
    public virtual bool CachedEvaluateExpression(string expression)
    {
        Log(() => { return "<color=magenta>executing LUA expression: </color>" + expression; });
        var key = new Key(expression);
        if (!_cache.TryGetValue(key, out LuaInterface.LuaFunction func))
        {
            try
            {
                // The chunk returns the wrapper without calling it, e.g. hp > 0 becomes return
                // (function () return (hp > 0); end). Globals are read at each Call, so a cached
                // function sees current values.
                func = ((object[])_lvm.DoString($"return (function () return ({expression}); end)"))[0] as LuaInterface.LuaFunction;
                _cache.Add(key, func);
            }
            catch (Exception e)
            {
                // Text that fails to compile is never cached, so each later call recompiles it and
                // logs the error again.
                _cache.Remove(key);
                UnityEngine.Debug.LogError($"Lua Expression Syntax Error: {expression}\nException:\n{e}");
            }
        }
        try
        {
            // A failed compile leaves func null and yields false. A nil or non-boolean result
            // fails the cast and is logged as false below.
            var result = func != null && (bool)((object[])func.Call())[0];
            Log(() => { return "<color=magenta>executing LUA expression result: </color>" + result; });
            return result;
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError($"Lua Expression Evaluation Error: {expression}\nException:\n{e}");
            return false;
        }
    } 
    private readonly StringBuilder _builder;
    public virtual bool EvaluateExpression(string expression, IDictionary<string, object> variables)
    {
        _builder.Length = 0;
        _builder.Append("return (function ()");
        foreach (KeyValuePair<string, object> kv in variables ?? new Dictionary<string, object>(0))
        {
            // Each variable becomes a Lua local. Bools are lowercased to true/false. Strings are
            // quoted, with the backslash escaped first so the escapes added after it are not
            // doubled. Other values are pasted as text under the invariant culture, so 1.5 keeps
            // its dot. E.g. hp=3 with hp > 2 gives return (function ()local hp = 3;return (hp >
            // 2); end)().
            _builder.AppendFormat(CultureInfo.InvariantCulture, "local {0} = {1};", kv.Key, kv.Value is bool ? kv.Value.ToString().ToLower() : kv.Value is string s ? "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r") + "\"" : kv.Value);
        }
        _builder.AppendFormat("return ({0}); end)()", expression);
        try
        {
            var d = _lvm.DoString(_builder.ToString());
            return (bool)((object[])d)[0];
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError($"Lua Expression Evaluation Error: {expression}\nException:\n{e}");
            return false;
        }
    }
    public virtual bool Evaluate<T>(string expression, out T result)
    {
        Log(() => { return "<color=magenta>executing LUA expression: </color>" + expression; });
        try
        {
            // The cast applies to the raw returned object, so T must match its exact runtime type;
            // a mismatch is logged and returns false with default(T).
            result = (T)((object[])_lvm.DoString($"return ({expression})"))[0];
            Log(() => { return "<color=magenta>executing LUA expression result: success</color>"; });
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError($"<color=magenta>Lua Expression Evaluation Error:</color> {expression}\nException:\n{e}");
            result = default(T);
            return false;
        }
        return true;
    }
    private void Log(Func<string> msg)
    {
        if (UnityEngine.Application.isEditor)
            UnityEngine.Debug.Log(msg());
    }
    public virtual T EvaluateFunction<T>(string expression)
    {
        try
        {
            // The text is a function body and needs its own return statement, e.g. local a = 2;
            // return a * 3 yields 6.
            var d = _lvm.DoString($"return (function () {expression}; end)()");
            return (T)((object[])d)[0];
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError($"Lua Expression Evaluation Error: {expression}\nException:\n{e}");
            return default(T);
        }
    }
    /// <summary>
    /// Cache key that compares text ordinally and computes its hash once in the constructor. The
    /// source must be non-null for Encoding.GetBytes.
    /// </summary>
    private class Key : IEquatable<Key>
    {
        private readonly int _hash;
        private readonly string _source;

        public Key(string source)
        {
            _source = source;
            _hash = GetHash(_source);
        }

        public bool Equals(Key other)
        {
            return ReferenceEquals(this, other) || !ReferenceEquals(null, other) && string.Equals(_source, other._source);
        }

        public override bool Equals(object other)
        {
            return Equals(other as Key);
        }

        public override int GetHashCode()
        {
            return _hash;
        }

        private int GetHash(string source)
        {
            unchecked
            {
                uint hash = 0;
                var bytes = Encoding.Unicode.GetBytes(source);
                for (int i = 0; i < bytes.Length; ++i)
                {
                    // Wraps modulo 2^32, and equal strings give equal bytes and so equal hashes.
                    // For "a" the first byte step gives 0*1664525 + 97 + 1013904223 = 1013904320.
                    hash = hash * 1664525 + bytes[i] + 1013904223;
                }
                return (int)hash;
            }
        }
    }
    #endregion
}
