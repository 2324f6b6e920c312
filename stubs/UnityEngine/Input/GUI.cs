// Stand-in for UnityEngine.GUI (Unity IMGUI, not available off-device): only depth, the order in
// which OnGUI scripts get input events (lower first); Input reads what each script sets.
namespace UnityEngine
{
    public static class GUI
    {
        public static int depth { get; set; }
    }
}
