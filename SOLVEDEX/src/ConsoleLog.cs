/*
 * Shows Unity log messages on a UI Text while enabled, colouring and prefixing them by type and
 * keeping only as many of the newest entries as fit under 5000 characters. Awake turns the object
 * off unless the SolvedexDebug define is set.
 */
using MinoVo;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ConsoleLog : MonoBehaviour
{

	public Text text;

	List<string> output = new List<string>();


	void Awake()
	{
		if (!AppDefinesConverter.SolvedexDebug)
			this.gameObject.SetActive (false);
	}

	void OnEnable()
	{
		if ( Screen.dpi > 250.0f ){
			GetComponent<Canvas> ().scaleFactor = 1.5f;
		}
			
		
		Application.logMessageReceived += HandleLog;
	}

    void OnDisable()
	{
		Application.logMessageReceived -= HandleLog;
	}


    public void OnToggleClick()
    {
        text.gameObject.SetActive(!text.gameObject.activeSelf);
    }

    void HandleLog(string logString, string stackTrace, LogType type)
	{
		string color = "white";
		string prefix = string.Empty;

		switch (type){
			case LogType.Assert:					break;
			case LogType.Warning:	color = "yellow";		prefix = "[W]";		break;
			case LogType.Error:		
			case LogType.Exception: color = "red";			prefix = "[E]";		break;
			case LogType.Log:						prefix = "[D]";		break;
		}

		// Only errors and exceptions carry their stack trace.
		if (color == "red")
        {
            output.Add(string.Format("<color={0}><b>{1}</b>: {2} \n {3} </color>", color, prefix, logString, stackTrace));
        }
        else
        {
            output.Add(string.Format("<color={0}><b>{1}</b>: {2}</color>", color, prefix, logString));
        }

        string result = string.Empty;
        int totalLength = 0;
        // Walks from newest to oldest and prepends each entry, so the newest ends up last. With
        // newest lengths of 3000, 1500 and 600, the sum reaches 5100 at the third entry and the
        // loop stops, showing two entries.
        foreach (var log in output.AsEnumerable().Reverse())
        {
            totalLength += log.Length;
            if (totalLength < 5000)
            {
                result = string.Format("{0}\n{1}", log, result);
            }
            else
            {
                break;
            }
        }

        text.text = result;
    }
}
