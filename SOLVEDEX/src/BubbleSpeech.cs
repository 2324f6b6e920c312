/*
 * Shows a localized text message in a speech bubble for one second, then hides it. SetLocalization
 * must be called before any text message is shown, because the manager is a static shared by all
 * instances. Every show and hide first stops running coroutines, so an earlier hide timer cannot
 * cut a newer message short.
 */
using System;
using System.Collections;
using PBConfig;
using TMPro;
using UnityEngine;

public class BubbleSpeech : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI messageText;

    private static ILocalizationManager _localizationManager;


    public static void SetLocalization(ILocalizationManager localizationManager)
    {
        _localizationManager = localizationManager;
    }

    public void ShowMessage(InGameMessageConfig message)
    {
        StopAllCoroutines();
        switch((InGameMessagesType)message.Type)
        {
            case InGameMessagesType.Text:
                ShowTextMessage(message);
                break;
            case InGameMessagesType.Image:
                break;
            case InGameMessagesType.Prefab:
                break;
        }
    }

    public void ShowTextMessage(InGameMessageConfig message)
    {
        StopAllCoroutines();
        gameObject.SetActive(true);
        messageText.text = _localizationManager.getLocalizedText(message.Message);
        StartCoroutine(DelayHideMessage(1f));
    }

    public void Hide()
    {
        StopAllCoroutines();
        gameObject.SetActive(false);
    }

    private IEnumerator DelayHideMessage(float time)
    {
        yield return new WaitForSeconds(time);
        gameObject.SetActive(false);
    }
}
