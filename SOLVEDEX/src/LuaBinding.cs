/// <summary>
/// Empty class whose public methods, found by reflection, BindGlobal registers as Lua functions.
/// </summary>
public class LuaBinding
{
}
