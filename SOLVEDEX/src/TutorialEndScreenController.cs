/*
 * Screen shown after the tutorial. Awake fades the story text and the continue button's images and
 * texts in from alpha 0 using DOTween From tweens. The button stays non-interactable until an
 * image fade completes. Pressing it opens the main screen, marks the tutorial as played and saves
 * the player game.
 */
using System;
using SOLVEDEX;
using Minovo.Core.Extensions.Unity;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TutorialEndScreenController : ScreenControllerBase<TutorialEndScreenParams>
{
    public Action backCallback;
    [SerializeField] private Button continueButton;
    [SerializeField] private float continueButtonFadeInDuration;
    [SerializeField] private float continueButtonFadeInDelay;
    [SerializeField] private LocalizedTextPro storyText;
    [SerializeField] private float storyTextFadeInDuration;

    private void Awake()
    {
        continueButton.interactable = false;
        // From() makes the tween start at alpha 0 and animate back to the text's current color.
        DOTween.ToAlpha(
            () => storyText.Text.color,
            x => storyText.Text.color = x,
            0, storyTextFadeInDuration).From();
        // Passing true includes inactive children, and the search also covers components on the
        // button object itself.
        var continueScaleImages = continueButton.GetComponentsInChildren<Image>(true);
        var continueScaleTexts = continueButton.GetComponentsInChildren<TextMeshProUGUI>(true);
        foreach (var text in continueScaleTexts)
        {
            DOTween
                .ToAlpha(
                    () => text.color,
                    x => text.color = x, 0,
                    continueButtonFadeInDuration)
                .SetDelay(continueButtonFadeInDelay)
                .From();
        }
        foreach (var image in continueScaleImages)
        {
            // Each image tween re-enables the button when it completes, so the first one to finish
            // makes it clickable. With no Image found, nothing in this class sets it back to
            // interactable.
            DOTween
                .ToAlpha(
                    () => image.color,
                    x => image.color = x, 0,
                    continueButtonFadeInDuration)
                .SetDelay(continueButtonFadeInDelay).From().OnComplete(() => { continueButton.interactable = true; });
        }
    }

    protected override void Init()
    {
        continueButton.ReplaceOnClick(OnContinueButton);
    }

    private void OnContinueButton()
    {
        // The played flag is set and saved after the main screen is requested.
        AppController.ScreensManager.ShowScreen(new MainScreenParams());
        AppController.PlayerGameManager.GetPlayerGame().HasPlayedTutorial = true;
        AppController.PlayerGameManager.Save(false);
    }
}
