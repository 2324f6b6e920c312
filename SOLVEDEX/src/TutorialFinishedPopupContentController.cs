/*
 * Popup content shown when the tutorial ends; Create instantiates the prefab named by
 * POPUP_CONTENT_PREFAB_TUTORIAL_S from Resources and returns its component, with no further setup.
 */
using UnityEngine;

using SOLVEDEX;
using SOLVEDEX.Popup;

public class TutorialFinishedPopupContentController : GenericPopupContentController
{
    public static TutorialFinishedPopupContentController Create()
    {
        TutorialFinishedPopupContentController gm =
			Instantiate(Resources.Load<GameObject>(POPUP_CONTENT_PREFAB_TUTORIAL_S)).GetComponent
				<TutorialFinishedPopupContentController
			>();

		return gm;
    }


	const string POPUP_CONTENT_PREFAB_TUTORIAL_S = "TutorialFinishedContent_P";
}
