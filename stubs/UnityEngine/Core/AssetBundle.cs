// Stand-in for UnityEngine.AssetBundle (Unity engine, not available off-device): a downloaded bundle's
// assets are taken to be the resources of the same name (art is a placeholder, see Resources).
using System;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        public Object LoadAsset(string name, Type type) { return Resources.Load(name, type); }

        public void Unload(bool unloadAllLoadedObjects) { }
    }
}
