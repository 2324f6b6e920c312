/*
 * Shows a pulsing tutorial highlight over the left, right or jump touch button. Init must run
 * first: it creates the highlight from a Resources prefab and collects its arrow, jump and
 * double-tap graphics. Highlight(step) moves that object under the chosen button's transform and
 * starts DOTween alpha loops. It uses either a single yoyo pulse or a repeating double-blink
 * sequence, kept in a shared tween list. Killing any tween restores its graphic's alpha to 1 and
 * empties the list. StopHighlighting and each new Highlight kill all running tweens before
 * anything else changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLVEDEX;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class ControlsHighlighter : MonoBehaviour
{
    [SerializeField] private RectTransform leftButtonTransform;
    [SerializeField] private RectTransform rightButtonTransform;
    [SerializeField] private RectTransform jumpButtonTransform;

    private RectTransform highlightTransform;

    /// <summary>
    /// The arrow list holds only the arrow image. The jump list holds the jump image and the
    /// double-tap text, so the Standart pulse, which filters to Image, leaves that text hidden.
    /// </summary>
    private readonly List<Graphic> _highLightArrowGrahics = new List<Graphic>();
    private readonly List<Graphic> _highLightJumpGrahics = new List<Graphic>();
    
    private List<Tween> _tweens = new List<Tween>();
    public void Init()
    {
        var prefab = Resources.Load<GameObject>("TutorialHighlight");
        var instance = Object.Instantiate(prefab);
        instance.transform.SetParent(transform, false);
        instance.SetActive(false);
        highlightTransform = instance.GetComponent<RectTransform>();
        _highLightArrowGrahics.Add(highlightTransform.Find("ArrowImage").GetComponent<Image>());
        _highLightJumpGrahics.Add(highlightTransform.Find("JumpImage").GetComponent<Image>());
        _highLightJumpGrahics.Add(highlightTransform.Find("DoubleTapText").GetComponent<TextMeshProUGUI>());
    }

    public void Highlight(TutorialStep step)
    {
        if (highlightTransform == null)
        {
            Debug.LogError("Highlighter is not inited");
            return;
        }
        // The object is shown for every position except None. For None the switch below matches
        // nothing, so no tweens start.
        highlightTransform.gameObject.SetActive(!(step.TipHighlightPostion == TutorialStep.HighlightPostion.None));
        switch (step.TipHighlightPostion)
        {
            case TutorialStep.HighlightPostion.LeftButton:
                Highlight(_highLightArrowGrahics, leftButtonTransform, step);
                break;
            case TutorialStep.HighlightPostion.RightButton:
                Highlight(_highLightArrowGrahics, rightButtonTransform, step);
                break;
            case TutorialStep.HighlightPostion.JumpButton:
                Highlight(_highLightJumpGrahics, jumpButtonTransform, step);
                break;
        }
    }

    public void StopHighlighting()
    {
        if (highlightTransform != null)
        {
            highlightTransform.gameObject.SetActive(false);
        }
        // The list is copied before the loop because each kill runs OnKill, which clears the live
        // list during the iteration.
        _tweens.ToList().ForEach(a => a.Kill()); // OnKill clears _tweens
    }

    /// <summary>
    /// Every graphic in both lists is deactivated first. Only the ones passed in are reactivated,
    /// so switching from the jump button to an arrow button hides the jump graphics.
    /// </summary>
    private void Highlight(List<Graphic> highlightGraphics, RectTransform rectTransform, TutorialStep step)
    {
        float duration = step.TipHighlightDuration;
        TutorialStep.HighlightPulse tutorialStepHighlightPulse = step.TipHighlightPulse;
        // Parenting with worldPositionStays false keeps the highlight's local layout, so it sits
        // at the same offset inside whichever button it is moved to.
        highlightTransform.SetParent(rectTransform, false);
        _tweens.ToList().ForEach(a => a.Kill()); // OnKill clears _tweens
        _highLightArrowGrahics.ForEach(a => a.gameObject.SetActive(false));
        _highLightJumpGrahics.ForEach(a => a.gameObject.SetActive(false));
        switch (tutorialStepHighlightPulse)
        {
            case TutorialStep.HighlightPulse.Standart:
                // Each image fades from its current alpha to 0 and back forever, with each half
                // lasting the step's duration.
                foreach (var graphic in highlightGraphics.Where(a => a is Image))
                {
                    graphic.gameObject.SetActive(true);
                    _tweens.Add(DOTween.ToAlpha(
                        () => graphic.color,
                        color => graphic.color = color,
                        0, duration).SetEase(Ease.InOutExpo).SetLoops(-1, LoopType.Yoyo)
                        .OnKill(() =>
                        {
                            AlphaToOne(graphic);
                            _tweens.Clear();
                        }));
                }
                break;
            case TutorialStep.HighlightPulse.Double:
                // This branch animates every graphic, including the double-tap text. Each graphic
                // is set to alpha 0 before its sequence is built.
                foreach (var graphic in highlightGraphics)
                {
                    graphic.gameObject.SetActive(true);
                    var seq = DOTween.Sequence();
                    AlphaToZero(graphic);
                    // The first fade to 0 starts from 0, so it acts as a pause. Then the graphic
                    // fades in, out and in again, holds for three durations and fades out. One
                    // loop lasts 8 × duration, which is 4 seconds at the default 0.5.
                    for (int i = 0; i < 2; i++)
                    {
                        seq.Append(DOTween.ToAlpha(
                            () => graphic.color,
                            color => graphic.color = color,
                            0, duration).SetEase(Ease.InOutExpo));
                        seq.Append(DOTween.ToAlpha(
                            () => graphic.color,
                            color => graphic.color = color,
                            1, duration).SetEase(Ease.InOutExpo));
                    }
                    seq.AppendInterval(3 * duration);
                    seq.Append(DOTween.ToAlpha(
                        () => graphic.color,
                        color => graphic.color = color,
                        0, duration).SetEase(Ease.InOutExpo));
                    seq.SetLoops(-1, LoopType.Restart);
                    seq.OnKill(() =>
                    {
                        AlphaToOne(graphic);
                        _tweens.Clear();
                    });
                    _tweens.Add(seq);
                }
                break;
        }
    }

    private void AlphaToZero(Graphic graphic)
    {
        var currentColor = graphic.color;
        currentColor.a = 0;
        graphic.color = currentColor;
    }

    private void AlphaToOne(Graphic graphic)
    {
        var currentColor = graphic.color;
        currentColor.a = 1;
        graphic.color = currentColor;
    }
}
