/*
 * Loads assets by path from Unity's Resources folders. Text and JSON go through LoadText and then
 * JsonFromText. Audio clips, mixers and prefabs come straight from Resources.Load or LoadAll.
 */
using Caldavel.Core.Extensions;
using Newtonsoft.Json;
using System;
using UnityEngine;
using UnityEngine.Audio;

namespace Minovo.Core.Utility
{
    public class ResourceLoader
    {
        public static T LoadJson<T>(string path) where T : class
        {
            // A parse failure is logged inside JsonFromText and yields null rather than an
            // exception reaching the caller.
            return JsonFromText<T>(LoadText(path));
        }

        public static string LoadText(string path)
        {
            var textAsset = Resources.Load<TextAsset>(path);
            // A missing asset gives null here instead of throwing.
            if (textAsset == null) return null;
            else return textAsset.text;
        }

        private static T JsonFromText<T>(string content) where T : class
        {
            if (!content.IsNullOrEmpty())
            {
                try
                {
                    return JsonConvert.DeserializeObject<T>(content);
                }
                catch (Exception ex)
                {
                    Debug.LogError("Error LoadJson [" + ex.Message + "]");
                }
            }
            // Reached on empty content or after a logged parse error; since T is a class, this is
            // null.
            return default(T);
        }
        public static AudioClip LoadAudioClip(string path)
        {
            return Resources.Load<AudioClip>(path);
        }

        public static AudioMixer[] LoadAudioMixer(string path)
        {
            // LoadAll returns every mixer found under that path as one array.
            return Resources.LoadAll<AudioMixer>(path);
        }

        public static GameObject LoadGameObject(string path)
        {
            return Resources.Load<GameObject>(path);
        }

    }
}
