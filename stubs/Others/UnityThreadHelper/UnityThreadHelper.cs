// Stand-in for the global UnityThreadHelper (a thread-dispatch plugin for Unity, not on NuGet).
// The game only calls EnsureHelper, on the main thread, so the helper knows that thread; the
// stand-in's player loop runs everything on that thread already, so there is nothing to set up.
using UnityEngine;

public class UnityThreadHelper : MonoBehaviour
{
    public static void EnsureHelper()
    {
    }
}
