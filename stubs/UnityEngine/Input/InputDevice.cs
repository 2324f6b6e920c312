// Stand-in for the player's hands (keyboard, mouse, touch screen) on the Unity engine stand-in:
// the device takes typed commands and drives Input and the UI the way a player would.
//   press KEY | release KEY       hold or let go of a key (KeyCode name, any case; a digit means AlphaN)
//   click NAME_OR_PATH            click the top-most active object with that name, or whose path from
//                                 a root ends with that slash path ("Popup/OkButton"); a name written
//                                 NAME[i] (here and in set) is the i-th, from 0, of the active objects
//                                 of that name among its siblings, in order ("List/Cell(Clone)[2]")
//   set NAME_OR_PATH VALUE        type into an InputField (then ends the edit), move a Slider, turn a
//                                 Toggle on/off, choose a Dropdown option (index or text); a name with
//                                 spaces goes in double quotes
//   wait [N]                      run N engine frames (default 1)
//   waitsec S                     run the engine for S seconds
//   screen                        print the screen (ScreenDump)
//   permission allow|deny|never   answer the system's permission dialog (never: deny, don't ask again)
//   permission on|off NAME        turn an app permission on or off in the system settings
//   background S                  the app goes to the background, S seconds pass on the device's clock
//                                 (negative: its owner sets the clock back), then the app comes back
//   quit                          Application.Quit()
// A click goes, as in Unity, to the nearest object at or above the named one that has a pointer
// handler (Button, Toggle, IPointerClickHandler, IPointerDown/UpHandler); it sends pointer down, up
// and click there with the mouse pointer (pointerId -1). It is refused when a CanvasGroup above
// blocks raycasts or the object's Selectable is not interactable (its own flag or a CanvasGroup).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.StandIn
{
    public static class InputDevice
    {
        public const string Usage = "commands: press KEY | release KEY | click NAME_OR_PATH | set NAME_OR_PATH VALUE | wait [N] | waitsec S | background S | permission allow|deny|never | permission on|off NAME | screen | quit";

        public static void Press(KeyCode key) { Input.SetKey(key, true); }
        public static void Release(KeyCode key) { Input.SetKey(key, false); }

        public static bool Click(string nameOrPath) { return TryClick(nameOrPath, out _); }
        public static bool Set(string nameOrPath, string value) { return TrySet(nameOrPath, value, out _); }

        public static string Execute(string command)
        {
            try
            {
                string line = (command ?? string.Empty).Trim();
                if (line.Length == 0) return string.Empty;
                int sp = line.IndexOf(' ');
                string verb = (sp < 0 ? line : line.Substring(0, sp)).ToLowerInvariant();
                string rest = sp < 0 ? string.Empty : line.Substring(sp + 1).Trim();
                string msg;
                switch (verb)
                {
                    case "press": var down = ParseKey(rest); Press(down); return "pressed " + down;
                    case "release": var up = ParseKey(rest); Release(up); return "released " + up;
                    case "click": TryClick(Unquote(rest), out msg); return msg;
                    case "set":
                        string name, value;
                        if (rest.StartsWith("\"") && rest.IndexOf('"', 1) > 0)
                        {
                            int q = rest.IndexOf('"', 1);
                            name = rest.Substring(1, q - 1);
                            value = rest.Substring(q + 1).Trim();
                        }
                        else
                        {
                            int s = rest.IndexOf(' ');
                            name = s < 0 ? rest : rest.Substring(0, s);
                            value = s < 0 ? string.Empty : rest.Substring(s + 1).Trim();
                        }
                        TrySet(name, Unquote(value), out msg);
                        return msg;
                    case "wait":
                        int n = rest.Length == 0 ? 1 : int.Parse(rest, CultureInfo.InvariantCulture);
                        for (int i = 0; i < n; i++) Engine.Frame();
                        return "waited " + n + " frame(s)";
                    case "waitsec":
                        float sec = float.Parse(rest, CultureInfo.InvariantCulture);
                        Engine.RunFor(sec);
                        return "waited " + sec.ToString(CultureInfo.InvariantCulture) + " s";
                    case "background":
                        double slept = double.Parse(rest, CultureInfo.InvariantCulture);
                        Engine.Pause(true);
                        DeviceClock.Advance(slept);
                        Engine.Pause(false);
                        return "back after " + slept.ToString(CultureInfo.InvariantCulture) + " s in the background";
                    case "permission":
                        string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        if (words.Length == 2 && (words[0] == "on" || words[0] == "off")) { AndroidPermissions.Set(words[1], words[0] == "on"); return words[1] + " " + words[0]; }
                        if (AndroidPermissions.Dialog == null) return "no permission dialog open";
                        string asked = AndroidPermissions.Dialog;
                        if (rest == "allow" || rest == "deny" || rest == "never") AndroidPermissions.Answer(rest == "allow", rest == "never");
                        else return "usage: permission allow|deny|never | permission on|off NAME";
                        return rest + " " + asked;
                    case "screen": return ScreenDump.Render();
                    case "quit": Application.Quit(); return "quit";
                    default: return "unknown command '" + verb + "'; " + Usage;
                }
            }
            catch (Exception e)
            {
                return "error: " + e.GetType().Name + ": " + e.Message;
            }
        }

        private static KeyCode ParseKey(string s)
        {
            if (s.Length == 1 && char.IsDigit(s[0])) return KeyCode.Alpha0 + (s[0] - '0');
            if (s.Length > 0 && char.IsLetter(s[0]) && Enum.TryParse(s, true, out KeyCode k) && Enum.IsDefined(typeof(KeyCode), k)) return k;
            throw new ArgumentException("unknown key '" + s + "'");
        }

        private static string Unquote(string s)
        {
            return s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;
        }

        private static bool TryClick(string nameOrPath, out string message)
        {
            Component refused = null;
            var matches = Find(nameOrPath);
            foreach (var go in matches)
            {
                var target = ClickTarget(go);
                if (target == null) continue;
                if (!Pressable(target)) { refused ??= target; continue; }
                var data = new PointerEventData { pointerId = -1, position = new Vector2(Screen.width / 2f, Screen.height / 2f) };
                foreach (var h in target.GetComponents<IPointerDownHandler>()) if (Live(h)) h.OnPointerDown(data);
                foreach (var h in target.GetComponents<IPointerUpHandler>()) if (Live(h)) h.OnPointerUp(data);
                foreach (var h in target.GetComponents<IPointerClickHandler>()) if (Live(h)) h.OnPointerClick(data);
                message = "clicked " + PathOf(target.transform);
                return true;
            }
            message = refused != null ? PathOf(refused.transform) + " can't be pressed (disabled)"
                : matches.Count > 0 ? "'" + nameOrPath + "' is not clickable"
                : "no active object '" + nameOrPath + "'";
            return false;
        }

        private static bool TrySet(string nameOrPath, string value, out string message)
        {
            var matches = Find(nameOrPath);
            foreach (var go in matches)
            {
                var sel = go.GetComponent<Selectable>();
                if (!(sel is InputField || sel is Slider || sel is Toggle || sel is Dropdown)) continue;
                if (!sel.IsActive() || !sel.IsInteractable() || !CanHit(go.transform))
                {
                    message = PathOf(go.transform) + " can't be changed (disabled)";
                    return false;
                }
                switch (sel)
                {
                    case InputField f:
                        f.text = value;
                        f.onEndEdit.Invoke(f.text);
                        break;
                    case Slider s:
                        s.value = float.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case Toggle t:
                        string v = value.ToLowerInvariant();
                        t.isOn = v == "on" || v == "true" || v == "1";
                        break;
                    case Dropdown d:
                        int index = int.TryParse(value, out var i) ? i : d.options.FindIndex(o => o.text == value);
                        if (index < 0 || index >= d.options.Count) { message = "no option '" + value + "' in " + PathOf(go.transform); return false; }
                        d.value = index;
                        break;
                }
                message = "set " + PathOf(go.transform) + " to " + value;
                return true;
            }
            message = matches.Count > 0 ? "'" + nameOrPath + "' has no InputField, Slider, Toggle or Dropdown" : "no active object '" + nameOrPath + "'";
            return false;
        }

        // Active objects under the scene roots, parents before children, in creation/sibling order.
        internal static List<GameObject> ActiveObjects()
        {
            var list = new List<GameObject>();
            foreach (var root in Engine.RootObjects)
                if (root != null && root.activeSelf) Collect(root.transform, list);
            return list;
        }

        private static void Collect(Transform t, List<GameObject> list)
        {
            list.Add(t.gameObject);
            foreach (Transform child in t)
                if (child.gameObject.activeSelf) Collect(child, list);
        }

        // Matches, top-most first: by the sorting order of their canvas, then the last in the hierarchy.
        private static List<GameObject> Find(string nameOrPath)
        {
            string q = (nameOrPath ?? string.Empty).Trim().Trim('/');
            var found = ActiveObjects().FindAll(go => { string p = PathOf(go.transform); return p == q || p.EndsWith("/" + q, StringComparison.Ordinal) || EndsWithIndexed(go.transform, q); });
            found.Reverse();
            return found.OrderByDescending(go => { var c = go.GetComponentInParent<Canvas>(); return c != null ? c.sortingOrder : 0; }).ToList();
        }

        // Whether t's path ends with q, where q names some objects NAME[i]: the i-th active sibling of that name.
        private static bool EndsWithIndexed(Transform t, string q)
        {
            if (q.IndexOf('[') < 0) return false;
            string[] names = q.Split('/');
            for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
            {
                if (t == null) return false;
                string name = names[i];
                int index = -1, open = name.LastIndexOf('[');
                if (open > 0 && name.EndsWith("]") && int.TryParse(name.Substring(open + 1, name.Length - open - 2), NumberStyles.None, CultureInfo.InvariantCulture, out int n))
                {
                    name = name.Substring(0, open);
                    index = n;
                }
                if (t.gameObject.name != name) return false;
                if (index >= 0 && SameNamed(t).IndexOf(t.gameObject) != index) return false;
            }
            return true;
        }

        // The active objects named as t is, among t and its siblings (the roots for a root), in sibling order.
        private static List<GameObject> SameNamed(Transform t)
        {
            var siblings = new List<GameObject>();
            if (t.parent == null) siblings.AddRange(Engine.RootObjects);
            else foreach (Transform c in t.parent) siblings.Add(c.gameObject);
            return siblings.FindAll(go => go != null && go.activeSelf && go.name == t.gameObject.name);
        }

        internal static string PathOf(Transform t)
        {
            string path = t.gameObject.name;
            for (var p = t.parent; p != null; p = p.parent) path = p.gameObject.name + "/" + path;
            return path;
        }

        private static Component ClickTarget(GameObject go)
        {
            for (var t = go.transform; t != null; t = t.parent)
                foreach (var c in t.GetComponents<Component>())
                    if ((c is IPointerClickHandler || c is IPointerDownHandler || c is IPointerUpHandler) && Live(c)) return c;
            return null;
        }

        private static bool Live(object handler) { return !(handler is Behaviour b) || b.isActiveAndEnabled; }

        // Whether a click can reach this object and, if it is a control, whether it takes it.
        internal static bool Pressable(Component target)
        {
            var sel = target.GetComponent<Selectable>();
            return CanHit(target.transform) && (sel == null || sel.IsInteractable());
        }

        // No enabled CanvasGroup at or above t (up to one that ignores its parents) blocks raycasts.
        internal static bool CanHit(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (var g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    if (!g.blocksRaycasts) return false;
                    stop |= g.ignoreParentGroups;
                }
                if (stop) return true;
            }
            return true;
        }
    }
}
