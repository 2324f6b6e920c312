// Stand-in for Android's runtime permissions as the game's permissions plugin (an AndroidJavaClass named
// *.permissions.Util) reaches them: the app holds every permission until the device's owner turns one off
// in the system settings (Set; turning it on again also forgets the app's earlier denials). Asking for a missing one opens the system's permission dialog, which the
// player answers (Answer: allow, deny, or deny and don't ask again); the answer goes back to the plugin's
// game object as Android's plugin sends it (OnRequestPermissionsResult with a JSON list of
// {permission, status}). After one denial the system tells the app to show its rationale first; after
// "don't ask again" it denies at once, without a dialog.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.StandIn
{
    public static class AndroidPermissions
    {
        private static readonly HashSet<string> Revoked = new HashSet<string>();
        private static readonly HashSet<string> DeniedOnce = new HashSet<string>();
        private static readonly HashSet<string> NeverAsk = new HashSet<string>();
        private static string _receiver;

        // The permission the system's dialog asks for now, or null.
        public static string Dialog { get; private set; }

        public static void Set(string permission, bool granted)
        {
            if (!granted) { Revoked.Add(permission); return; }
            Revoked.Remove(permission); DeniedOnce.Remove(permission); NeverAsk.Remove(permission);
        }

        // The player's answer to the open dialog.
        public static void Answer(bool allow, bool dontAskAgain = false)
        {
            string permission = Dialog;
            if (permission == null) return;
            Dialog = null;
            if (allow) { Revoked.Remove(permission); DeniedOnce.Remove(permission); }
            else if (dontAskAgain) NeverAsk.Add(permission);
            else DeniedOnce.Add(permission);
            Reply(permission, allow);
        }

        internal static bool IsPlugin(string className) { return className != null && className.EndsWith(".permissions.Util"); }

        internal static void Call(string className, string methodName, object[] args)
        {
            if (!IsPlugin(className)) return;
            if (methodName == "Init") _receiver = args[1] as string;
            if (methodName != "requestPermission") return;
            string permission = (string)args[0];
            if (!Revoked.Contains(permission)) Reply(permission, true);
            else if (NeverAsk.Contains(permission)) Reply(permission, false);
            else
            {
                Dialog = permission;
                Debug.Log("device: the system asks: allow " + permission + "? (permission allow | deny | never)");
            }
        }

        internal static bool Ask(string methodName, string permission)
        {
            return methodName == "shouldShowRequestPermissionRationale"
                ? Revoked.Contains(permission) && DeniedOnce.Contains(permission) && !NeverAsk.Contains(permission)
                : !Revoked.Contains(permission);
        }

        private static void Reply(string permission, bool granted)
        {
            string json = "[{\"permission\":\"" + permission + "\",\"status\":\"" + (granted ? "PERMISSION_GRANTED" : "PERMISSION_DENIED") + "\"}]";
            var receiver = _receiver == null ? null : GameObject.Find(_receiver);
            if (receiver == null) return;
            foreach (var script in receiver.GetComponents<MonoBehaviour>().ToList()) Messages.Send(script, "OnRequestPermissionsResult", json);
        }
    }
}
