// Stand-in for the screen of the Unity engine stand-in: nothing is drawn, so "what the player sees"
// is this text dump of the active UI tree under the scene roots. One line per object, indented by
// depth, showing what it puts on screen:
//   "text"                 a Text / TextMesh Pro label (newlines as \n)
//   <sprite name>          an Image's sprite (<texture name> for a RawImage)
//   [button] / [button, disabled]         a Button and whether a click would press it
//   [toggle on] [slider 0.5] [input "text"] [dropdown "option"]   controls with their value
//   [clickable]            another pointer handler (touch buttons, list views)
//   {state}                an Animator's current state (badges show New / Active this way)
// Objects with nothing to show are left out unless something below them shows. Inactive objects,
// disabled Canvases and CanvasGroups with alpha 0 hide their whole subtree; disabled graphics are
// not shown.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.StandIn
{
    public static class ScreenDump
    {
        public static string Render()
        {
            var sb = new StringBuilder();
            foreach (var root in Engine.RootObjects)
                if (root != null && root.activeSelf) Dump(root.transform, 0, sb);
            return sb.Length == 0 ? "(nothing on screen)" : sb.ToString().TrimEnd('\n');
        }

        private static void Dump(Transform t, int depth, StringBuilder sb)
        {
            var go = t.gameObject;
            foreach (var c in go.GetComponents<Canvas>()) if (!c.enabled) return;
            foreach (var g in go.GetComponents<CanvasGroup>()) if (g.enabled && g.alpha <= 0f) return;

            var below = new StringBuilder();
            foreach (Transform child in t)
                if (child.gameObject.activeSelf) Dump(child, depth + 1, below);

            string shown = Describe(go);
            if (shown.Length == 0 && below.Length == 0) return;
            sb.Append(' ', depth * 2).Append(go.name);
            if (shown.Length > 0) sb.Append(' ').Append(shown);
            sb.Append('\n').Append(below);
        }

        private static string Describe(GameObject go)
        {
            var parts = new List<string>();
            foreach (var c in go.GetComponents<Component>())
            {
                if (c is Behaviour b && !b.enabled) continue;
                switch (c)
                {
                    case Text text when text.text.Length > 0: parts.Add(Quote(text.text)); break;
                    case TMP_Text tmp when tmp.text.Length > 0: parts.Add(Quote(tmp.text)); break;
                    case Image img when img.sprite != null: parts.Add("<" + img.sprite.name + ">"); break;
                    case RawImage raw when raw.texture != null: parts.Add("<" + raw.texture.name + ">"); break;
                    case Animator anim when anim.StateName != null: parts.Add("{" + anim.StateName + "}"); break;
                    case Button btn: parts.Add(Control("button", btn)); break;
                    case Toggle tog: parts.Add(Control("toggle " + (tog.isOn ? "on" : "off"), tog)); break;
                    case Slider sl: parts.Add(Control("slider " + sl.value.ToString("0.###", CultureInfo.InvariantCulture), sl)); break;
                    case InputField f: parts.Add(Control("input " + Quote(f.text), f)); break;
                    case Dropdown d:
                        string option = d.value < d.options.Count ? d.options[d.value].text : "";
                        parts.Add(Control("dropdown " + Quote(option), d));
                        break;
                    case IPointerClickHandler _:
                    case IPointerDownHandler _:
                    case IPointerUpHandler _:
                        if (!parts.Contains("[clickable]")) parts.Add("[clickable]");
                        break;
                }
            }
            return string.Join(" ", parts);
        }

        private static string Control(string what, Selectable s)
        {
            return "[" + what + (InputDevice.Pressable(s) ? "]" : ", disabled]");
        }

        private static string Quote(string s)
        {
            return "\"" + s.Replace("\r", "").Replace("\n", "\\n") + "\"";
        }
    }
}
