/*
 * Truncates any text assigned to this UI Text when it is longer than charCountToLeave, cutting
 * back to the last whole word and appending an ellipsis.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextTruncExt : Text
{
    [SerializeField] private int charCountToLeave = 15;

    public override string text
    {
        get => base.text;
        set => base.text = ProcessText(value);
    }

    private string ProcessText(string textToProcess)
    {
        if (textToProcess.Length > charCountToLeave)
        {
            string newTextValue = textToProcess.Substring(0, charCountToLeave).TrimEnd(' ');
            // The cut is pulled back to a space only when it fell inside a word; with a limit of
            // 5, "hello world" becomes "hello...".
            if (textToProcess[charCountToLeave] != ' ' && newTextValue.Length == charCountToLeave)
                newTextValue = TryRemoveBrokedWord(newTextValue);
            newTextValue += "...";
            return newTextValue;
        }

        return textToProcess;
    }

    private string TryRemoveBrokedWord(string str)
    {
        if (str.Contains(" "))
        {
            var lastEmptyPLace = str.LastIndexOf(" ");
            return str.Substring(0, lastEmptyPLace);
        }
        return str;
    }
}
