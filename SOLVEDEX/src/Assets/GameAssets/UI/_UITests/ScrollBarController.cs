/*
 * An empty UI component that runs in edit mode, needs a RectTransform, and allows only one per
 * object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.GameAssets.UI._UITests
{
    [DisallowMultipleComponent, ExecuteInEditMode, RequireComponent(typeof(RectTransform)), SelectionBase]
    public class ScrollBarController : UIBehaviour
    {
    }
}
