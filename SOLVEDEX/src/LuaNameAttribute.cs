/*
 * Marks a method for BindService and holds the name it gets in Lua.
 */
using System;

[AttributeUsage(AttributeTargets.Method)]
public class LuaNameAttribute : Attribute
{
    public readonly string Path;
    public LuaNameAttribute(string path)
    {
        Path = path;
    }
}
