/*
 * Creates a controller GameObject that survives scene loads and routes its rationale and forbidden
 * events to popups. The rationale popup receives the request action, so the system request goes
 * out only when the popup invokes it.
 */
using System;
using UnityEngine;

namespace SOLVEDEX.Permissions
{
    public class AndroidPermissionsManager
    {
        private readonly AndroidPermissionsController _controller;
        private readonly PopupManager _popupManager;

        public AndroidPermissionsManager(PopupManager popupManager)
        {
            if (_controller == null)
            {
                GameObject controllerObject = new GameObject("AndroidPermissionsObject");
                _controller = controllerObject.AddComponent<AndroidPermissionsController>();
                // Kept alive across scene loads, so the controller and its event handlers persist
                // after the scene changes.
                UnityEngine.Object.DontDestroyOnLoad(controllerObject);
                _controller.OnShowPermissionRequestRationale += OnShowPermissionRequestRationale;
                _controller.OnPermissionForbidden += OnPermissionForbidden;
            }

            _popupManager = popupManager;
        }

        private void OnShowPermissionRequestRationale(string permission, Action doRequest)
        {
            _popupManager.ShowAndroidPermissionRationalePopup(permission, () => { doRequest(); });
        }

        private void OnPermissionForbidden(string permission)
        {
            _popupManager.ShowAndroidPermissionForbiddenPopup(permission);
        }
    }
}
