/*
 * Drives the row of seven category tabs on the achievements screen. Awake builds a lookup that
 * pairs each serialized ButtonController with an AchievementsManager.Category. Init and OnRewarded
 * call each button's Init, which rewires its click handler and shows a notification dot when the
 * player has a Waiting or Achieved achievement in that category. A click on an unselected tab
 * plays a sound and goes back through OnCategorySelect to the parent AchievementsScreenController,
 * while SetCategorySelected recolours every tab. Awake must run before Init, because the buttons
 * read the screen controller that Awake finds.
 */
using System;
using System.Linq;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AchievementsWidgetCategoriesController : MonoBehaviour
{
    [SerializeField]
    private ButtonController _categoryAll;

    [SerializeField]
    private ButtonController _categoryLifetime;

    [SerializeField]
    private ButtonController _categoryCombat;

    [SerializeField]
    private ButtonController _categorySocial;

    [SerializeField]
    private ButtonController _categoryKill;

    [SerializeField]
    private ButtonController _categoryCollection;

    [SerializeField]
    private ButtonController _categorySpecial;

    /// <summary>
    /// Category-to-button lookup filled in Awake. Init, SetCategorySelected, OnRewarded and
    /// OnCategorySelect all search it, so none of them works before Awake.
    /// </summary>
    private CategoryPair[] _map;

    private AchievementsScreenController _screenController;

    public void OnRewarded(PBConfig.AchievementsConfig config)
    {
        // Finds the pair whose category enum name equals the config's CategoryCode string, e.g.
        // "Combat", and reinitialises only that tab so its notification dot reflects the new
        // state.
        Array.Find(_map, a => a.Category.ToString().Equals(config.CategoryCode)).Controller.Init(this, config.Category());
    }

    public void SetCategorySelected(AchievementsManager.Category category)
    {
        // Only the tab matching the category gets the selected look and every other tab is reset,
        // so switching tabs needs no record of the previous one.
        Array.ForEach(_map, a =>
                              {
                                  if (a.Category == category)
                                  {
                                      a.Controller.SetSelected();
                                  }
                                  else
                                  {
                                      a.Controller.SetUnselected();
                                  }
                              });
    }

    private void OnCategorySelect(ButtonController source)
    {
        // Matches by reference to the ButtonController that raised the click, then hands its
        // paired category to the screen controller.
        this._screenController.OnCategorySelect(_map.FirstOrDefault(a => object.ReferenceEquals(a.Controller, source)).Category);
    }

    private void Awake()
    {
        _map = new CategoryPair[]
                {
                    new CategoryPair { Category = AchievementsManager.Category.All, Controller = _categoryAll },
                    new CategoryPair { Category = AchievementsManager.Category.Lifetime, Controller = _categoryLifetime },
                    new CategoryPair { Category = AchievementsManager.Category.Combat, Controller = _categoryCombat },
                    new CategoryPair { Category = AchievementsManager.Category.Social, Controller = _categorySocial },
                    new CategoryPair { Category = AchievementsManager.Category.Kill, Controller = _categoryKill },
                    new CategoryPair { Category = AchievementsManager.Category.Collection, Controller = _categoryCollection },
                    new CategoryPair { Category = AchievementsManager.Category.Special, Controller = _categorySpecial }
                };

        // Searched up the hierarchy, so this widget must sit under an
        // AchievementsScreenController; ButtonController.Init reaches the app's
        // AchievementsManager through it.
        this._screenController = GetComponentInParent<AchievementsScreenController>();
    }

    public void Init()
    {
        Array.ForEach(_map, a => a.Controller.Init(this, a.Category));
    }

    [Serializable]
    public class ButtonController
    {
        [SerializeField]
        private Button _button;

        [SerializeField]
        private Image _icon;

        [SerializeField]
        private Image _highlight;

        [SerializeField]
        private Image _notificationIcon;

        [SerializeField]
        private LocalizedText _caption;

        /// <summary>
        /// Icon tints for unselected and selected tabs; the highlight image is switched separately
        /// between white and fully transparent.
        /// </summary>
        private static readonly Color _inactive = new Color(0.0862745098f, 0.5333333333f, 0.7490196078f);

        private static readonly Color _active = new Color(0.8470588235f, 0.9529411765f, 1f);

        private AchievementsWidgetCategoriesController _controller;

        /// <summary>
        /// True while the tab is unselected; OnSelect ignores clicks when it is false, so tapping
        /// the current tab does nothing.
        /// </summary>
        private bool _isActive;

        public void Init(AchievementsWidgetCategoriesController controller, AchievementsManager.Category category)
        {
            _controller = controller;
            // Listeners are cleared first because Init runs again from OnRewarded; without this
            // each call would add another OnSelect handler.
            _button.onClick.RemoveAllListeners();
            _button.onClick.AddListener(OnSelect);
            var config = _controller._screenController.AppController.AchievementsManager.Config;
            var game = _controller._screenController.AppController.AchievementsManager.PlayerGame;
            // Collects every achievement config whose category equals this tab's category.
            var groupConfig = config.Get<PBConfig.AchievementsConfig>().Values.Cast<PBConfig.AchievementsConfig>().Where(a => Equals(a.Category(), category)).ToArray();
            // Shows the dot if any of the player's achievement states refers to one of those
            // configs and is Waiting or Achieved.
            var showNotification = game.Achievements.Any(_ => groupConfig.Any(__ => __.Uid == _.AchievementUid) && (_.State() == AchievementsManager.State.Waiting || _.State() == AchievementsManager.State.Achieved));
            _notificationIcon.gameObject.SetActive(showNotification);
        }

        public void SetSelected()
        {
            _icon.color = _active;
            _highlight.color = Color.white;
            _isActive = false;
        }

        public void SetUnselected()
        {
            _icon.color = _inactive;
            _highlight.color = new Color(0, 0, 0, 0);
            _isActive = true;
        }

        public void OnSelect()
        {
            if (!_isActive)
            {
                return;
            }

            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
            _controller.OnCategorySelect(this);
        }
    }

    private struct CategoryPair
    {
        public AchievementsManager.Category Category;

        public ButtonController Controller;
    }
}
