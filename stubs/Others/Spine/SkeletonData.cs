// Stand-in for spine-csharp's Spine.SkeletonData and its JSON reader (Spine Runtimes 3.6-3.7, not
// on NuGet): the setup read from a Spine JSON export: bones (name, rotation), slots (name, bone,
// colour, setup attachment), skins (attachment names per slot) and animations (name, and the
// duration as the latest key time). Attachments are kept by name only.
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Spine
{
    public class SkeletonData
    {
        public string name;
        public ExposedList<Bone> bones = new ExposedList<Bone>();
        public ExposedList<SlotData> slots = new ExposedList<SlotData>();
        public ExposedList<Skin> skins = new ExposedList<Skin>();
        public Skin defaultSkin;
        public ExposedList<Animation> animations = new ExposedList<Animation>();

        public string Name { get { return name; } set { name = value; } }

        public Animation FindAnimation(string animationName)
        {
            return animations.FirstOrDefault(a => a.Name == animationName);
        }

        public Skin FindSkin(string skinName)
        {
            return skins.FirstOrDefault(s => s.Name == skinName);
        }

        public static SkeletonData ReadJson(string name, string json)
        {
            var data = new SkeletonData { name = name };
            var root = JObject.Parse(json);
            foreach (JObject b in (root["bones"] as JArray) ?? new JArray())
                data.bones.Add(new Bone((string)b["name"], (float?)b["rotation"] ?? 0f));
            foreach (JObject s in (root["slots"] as JArray) ?? new JArray())
            {
                var slot = new SlotData { index = data.slots.Count, name = (string)s["name"], boneName = (string)s["bone"], attachmentName = (string)s["attachment"] };
                var color = (string)s["color"];
                if (color != null && color.Length >= 8)
                {
                    Func<int, float> channel = i => int.Parse(color.Substring(i * 2, 2), NumberStyles.HexNumber) / 255f;
                    slot.r = channel(0); slot.g = channel(1); slot.b = channel(2); slot.a = channel(3);
                }
                data.slots.Add(slot);
            }
            // 3.6-3.7 exports skins as { skin: { slot: { attachment: {...} } } }, later ones as an array.
            var skins = root["skins"];
            var skinList = skins is JArray arr
                ? arr.OfType<JObject>().Select(s => new JProperty((string)s["name"], s["attachments"] ?? new JObject()))
                : ((skins as JObject)?.Properties() ?? Enumerable.Empty<JProperty>());
            foreach (var skinProp in skinList)
            {
                var skin = new Skin(skinProp.Name);
                foreach (var slotProp in ((JObject)skinProp.Value).Properties())
                {
                    var slot = data.slots.FirstOrDefault(s => s.name == slotProp.Name);
                    if (slot == null) continue;
                    foreach (var att in ((JObject)slotProp.Value).Properties())
                        skin.AddAttachment(slot.index, att.Name, new RegionAttachment(att.Name));
                }
                data.skins.Add(skin);
                if (skin.Name == "default") data.defaultSkin = skin;
            }
            foreach (var anim in ((root["animations"] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>()))
            {
                float duration = anim.Value.SelectTokens("..time").Select(t => (float)t).DefaultIfEmpty(0f).Max();
                data.animations.Add(new Animation(anim.Name, duration));
            }
            return data;
        }
    }
}
