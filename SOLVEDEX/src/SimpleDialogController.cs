/*
 * Loads and instantiates the SimpleDialog prefab, fills in its title and description, and stores a
 * callback. Pressing the button runs the callback at most once and destroys the dialog.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SimpleDialogController : MonoBehaviour
{
    [SerializeField] private Text TitleText;
    [SerializeField] private Text DescriptionText;
    private Action callback;

    public static SimpleDialogController Create(string title, string description, Action doneCallback)
    {
        GameObject dialogRoot = (GameObject)GameObject.Instantiate(Resources.Load("SimpleDialog"));
        var controller = dialogRoot.GetComponent<SimpleDialogController>();
        controller.TitleText.text = title;
        controller.DescriptionText.text = description;
        controller.callback = doneCallback;
        return controller;
    }

    public void OnButtonClick()
    {
        if (callback != null)
        {
            callback();
            // Cleared after running, so a second click before the deferred Destroy completes does
            // not call it again.
            callback = null;
        }

        Destroy(gameObject);
    }
}
