/*
 * Runs a scripted tutorial. Callers add steps with AddStep, configure them, then call
 * StartTutorial. A named coroutine goes through the steps in order, waiting for each enter
 * condition and sliding in a text panel. It then pulses the matching touch control, waits for the
 * task and slides the panel out. The start and end callbacks wrap the whole run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SOLVEDEX;
using DG.Tweening;
using UnityEngine;

public class TutorialController : MonoBehaviour
{
    [SerializeField] private Transform touchControls;
    [SerializeField] private Transform tutorialStepT;
    [SerializeField] private LocalizedTextPro tutorialStepNameText;
    [SerializeField] private LocalizedTextPro tutorialStepDescriptionText;
    [SerializeField] private LocalizedTextPro tutorialStepNumberText;
    [SerializeField] private float waitBeforeStartTime;
    [SerializeField] private float enterExitScreenAnimationDuration;

    private ControlsHighlighter _controlsHighlighter;

    /// <summary>
    /// Both callbacks default to empty actions, so the coroutine can invoke them without checks
    /// when no handler was set.
    /// </summary>
    private Action _onTutorialEndCallback = () => { };
    private Action _onTutorialStartCallback = () => { };

    private readonly List<TutorialStep> _tutorialStepsList = new List<TutorialStep>();
    private float _shownX;
    private float _hiddenX;
    
    void Start()
    {
        _controlsHighlighter = touchControls.GetComponentInChildren<ControlsHighlighter>();
        _controlsHighlighter.Init();
        
        var rectTransform = tutorialStepT.GetComponent<RectTransform>();
        _shownX = tutorialStepT.localPosition.x;
        // The hidden position is off to the right by 110% of the panel width. For example, a
        // 400-wide panel at x = 0 hides at x = 440.
        _hiddenX = _shownX + rectTransform.rect.width * 1.1f;
        tutorialStepT.localPosition = new Vector2(_hiddenX, rectTransform.localPosition.y);
    }
    

    public void OnTutorialEnd(Action callback)
    {
        _onTutorialEndCallback = callback;
    }
    
    public void OnTutorialStart(Action callback)
    {
        _onTutorialStartCallback = callback;
    }
    
    /// <summary>
    /// Step numbers are taken as given, not from list position. The list order alone decides the
    /// run order.
    /// </summary>
    public TutorialStep AddStep(string stepName, int stepNumber, string stepDescription = null)
    {
        var step = new TutorialStep(stepName, stepDescription, stepNumber);
        _tutorialStepsList.Add(step);
        return step;
    }

    public void StartTutorial()
    {
        // The coroutine is started by name because StopCoroutine with a string only stops
        // coroutines started that way.
        StartCoroutine("TutorialCoroutine");
    }

    public void StopTutorial()
    {
        StopCoroutine("TutorialCoroutine");
    }

    private IEnumerator TutorialCoroutine()
    {
        _onTutorialStartCallback();
        
        yield return new WaitForSeconds(waitBeforeStartTime);
        
        foreach (var step in _tutorialStepsList)
        {
            yield return step.WaitForEnterCondition();
            Debug.LogFormat("Step {0} enter", step.StepName);

            if (step.StepName != null)
            {
                // The total counts only steps with a name, because unnamed steps never show the
                // panel.
                ShowTextFor(step, _tutorialStepsList.Count(s => s.StepName != null));
            }

            yield return new WaitForSeconds(step.WaitAfterEnterSeconds);
            
            // Highlighting starts only after the post-enter wait. It is stopped as soon as the
            // task is done, before the pre-exit wait.
            _controlsHighlighter.Highlight(step);
            yield return step.WaitForTaskDone();
            _controlsHighlighter.StopHighlighting();
            
            yield return new WaitForSeconds(step.WaitBeforeExitSeconds);

            if (step.StepName != null)
            {
                tutorialStepT.DOComplete();
                tutorialStepT.DOLocalMoveX(_hiddenX, enterExitScreenAnimationDuration, false).SetEase(Ease.InCubic);
            }
            
            Debug.LogFormat("Step {0} exit", step.StepName);
            yield return new WaitForSeconds(0);
        }
        
        _onTutorialEndCallback();
    }

    private void ShowTextFor(TutorialStep step, int totalStepsCount)
    {
        var name = step.StepName;
        var description = step.StepDescription;
        tutorialStepNameText.SetTextId(name ?? String.Empty);
        tutorialStepDescriptionText.SetTextId(description ?? String.Empty);
        tutorialStepNumberText.SetTextId("TUTORIAL_STEP_NUMBER", step.StepNumber,
            totalStepsCount);
        // DOComplete snaps any unfinished panel move to its end, so a slide-in never overlaps the
        // previous step's slide-out.
        tutorialStepT.DOComplete();
        tutorialStepT.DOLocalMoveX(_shownX, enterExitScreenAnimationDuration, false).SetEase(Ease.OutCubic);
    }
}
