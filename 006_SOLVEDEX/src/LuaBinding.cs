public class LuaBinding
{
}
