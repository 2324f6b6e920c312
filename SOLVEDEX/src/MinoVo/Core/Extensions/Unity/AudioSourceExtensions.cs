/*
 * Coroutine, to be started with StartCoroutine, that lowers an AudioSource's volume to zero over
 * about fadeTime seconds. It optionally stops the source, then restores the starting volume for
 * the next play.
 */
using System.Collections;
using UnityEngine;

using ResourceLoader = Minovo.Core.Utility.ResourceLoader;

namespace Minovo.Core.Extensions.Unity
{
    public static class AudioSourceExtensions
    {
        public static IEnumerator FadeOut(this AudioSource audioSource, float fadeTime, bool stop = true)
        {
            float startVolume = audioSource.volume;

            while (audioSource.volume > 0f)
            {
                // Each frame removes a fixed fraction of the start volume: with start 1, fadeTime
                // 2 and 0.02-second frames, it removes 0.01 per frame, so the fade takes about 100
                // frames.
                audioSource.volume -= startVolume * Time.deltaTime / fadeTime;

                yield return null;
            }

            if (stop)
                audioSource.Stop();

            audioSource.volume = startVolume;
        }
    }
}
