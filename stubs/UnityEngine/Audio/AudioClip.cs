// Stand-in for UnityEngine.AudioClip (Unity engine, not available off-device): a sound asset; a
// blank placeholder, since nothing is played.
namespace UnityEngine
{
    public class AudioClip : Object { }
}
