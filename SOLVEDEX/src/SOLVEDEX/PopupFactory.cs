/*
 * Static builders that assemble popups. Each builder instantiates the generic popup shell from
 * Resources, creates a content controller, attaches it with a title, and wires the window button.
 * Most builders also attach a bottom button controller whose callbacks reach the caller or the
 * content. Single-button and button-free popups create their content by reflection on T's static
 * Create. Promotion, level-up and character-progress popups call their content classes' typed
 * Create methods. The extension class substitutes an empty delegate when none is supplied.
 */
using UnityEngine;
using System.Collections.Generic;
using PBConfig;

namespace SOLVEDEX
{
    public static class PopupFactory
    {
        /// <summary>
        /// The int is a button index. Every path in this class that calls it passes 0.
        /// </summary>
        public delegate void OnButtonPressed(int idx);

        public static GenericPopupController CreateSingleButtonPopup<T>(AppController appController,
                                                                        string localizedTitleId,
                                                                        string localizedDescriptionId,
                                                                        OnButtonPressed onButtonPressed,
                                                                        Transform parent,
                                                                        string buttonText = "BUTTON_OK", Dictionary<string, long> okayPressPrice = null,  System.Action onPopupLoadedCallback = null) where T : GenericPopupContentController
        {
            GenericPopupController popupController = CreatePopup<GenericPopupController>(parent, "GenericPopup_P");
            // When T is exactly GenericPopupContentController, its Create receives the
            // AppController. Any other T must itself declare a public static parameterless Create.
            // Without FlattenHierarchy an inherited one is not found, GetMethod returns null and
            // Invoke throws.
            GenericPopupContentController content = typeof(T) == typeof(GenericPopupContentController) ? 
                (GenericPopupContentController)typeof(T).GetMethod("Create").Invoke(null, new object[] { appController }) : 
             (GenericPopupContentController)typeof(T).GetMethod("Create").Invoke(null, new object[] { });
          
            // The window button reports index 0 through the caller's delegate, the same index as
            // the bottom button.
            popupController.setupWindowButton(onButtonPressed, 0);
            popupController.setTitle(localizedTitleId);
            popupController.setContentHolder(content);
            popupController.setOnLoadCallback(onPopupLoadedCallback);
            content.setContentText(localizedDescriptionId);

            // A non-null price dictionary selects the paying button, otherwise a plain one is
            // used. Both report index 0, and SafeInvoke allows a null onButtonPressed.
            IPopupButtonController buttonController = okayPressPrice != null ? 
                GenericPopupSinglePayButtonController.Create(appController, content.buttonsAnchor, buttonText, okayPressPrice, () =>
                    onButtonPressed.SafeInvoke(0)):
                GenericPopupSingleButtonController.Create(appController, content.buttonsAnchor, buttonText, () =>
                    onButtonPressed.SafeInvoke(0));
            popupController.SetButtonsController(buttonController);

            return popupController;
        }

        /// <summary>
        /// Built the same way as the single-button popup but without a bottom button. Only the
        /// window button reaches onButtonPressed.
        /// </summary>
        public static GenericPopupController CreateButtonsFreePopUp<T>(AppController appController,
                                                                      string localizedTitleId,
                                                                      string descriptionTitleId,
                                                                      OnButtonPressed onButtonPressed,
                                                                      Transform parent) where T : GenericPopupContentController
        {
            GenericPopupController popupController = CreatePopup<GenericPopupController>(parent, "GenericPopup_P");
            GenericPopupContentController content = typeof(T) == typeof(GenericPopupContentController) ? 
                (GenericPopupContentController)typeof(T).GetMethod("Create").Invoke(null, new object[] { appController }) : 
             (GenericPopupContentController)typeof(T).GetMethod("Create").Invoke(null, new object[] { });

            popupController.setupWindowButton(onButtonPressed, 0);
            popupController.setTitle(localizedTitleId);
            popupController.setContentHolder(content);
            content.setContentText(descriptionTitleId);
            return popupController;
        }

        public static GenericPopupController CreatePromotionPopup<T>(
            AppController controller,
            PopupManager manager,
            PromotionConfig config,
            System.Action<int> finalization) where T : PromotionPopupController
        {

            GenericPopupController popupController = CreatePopup<GenericPopupController>(manager.transform, "GenericPopup_P");

            // The promotion content wires its own accept and close buttons inside Create, so no
            // buttons controller is set here.
            PromotionPopupController content = PromotionPopupController.Create<T>(controller, manager, config, finalization);


            popupController.setTitle(config.Title);
            popupController.setContentHolder(content);
            // The window button ignores its index and goes through content.OnClose, which destroys
            // the content and reports 1 to finalization.
            popupController.setupWindowButton(_ => content.OnClose(), 0);

            return popupController;
        }

        public static GenericPopupController CreateLevelUpPopup<T>(
            AppController controller,
            PopupManager manager,
            PlayerLevelConfig config,
            int level,
            System.Action finalization) where T : LevelUpPopupContentController
        {

            GenericPopupController popupController= CreatePopup<GenericPopupController>(manager.transform, "GenericPopup_P");

            LevelUpPopupContentController content = LevelUpPopupContentController.Create<T>(controller, manager, config, level, finalization);

            popupController.setTitle("LVL_UP_POPUP_TITLE");
            popupController.setContentHolder(content);
            // The collect button and the window button both call content.OnClose, which credits
            // the level reward and runs the finalizer.
            popupController.SetButtonsController(GenericPopupSingleButtonController.Create(
                                            controller, content.buttonsAnchor, "BUTTON_COLLECT",
                                             () => content.OnClose()));

            popupController.setupWindowButton(_ => content.OnClose(), 0);

            return popupController;
        }

        public static GenericPopupController CreateCharacterProgressPopup<T>(
            AppController controller,
            PopupManager manager,
            string title,
            string lower,
            string upper,
            Character character,
            System.Action onButtonClick, string currencyRewardType, System.Action finalization) where T : CharacterProgressContentController
        {

            GenericPopupController popupController = CreatePopup<GenericPopupController>(manager.transform, "GenericPopup_P");

            CharacterProgressContentController content = 
                CharacterProgressContentController.Create<T>(controller, manager, lower, upper, character, currencyRewardType, finalization);

            popupController.setTitle(title);
            popupController.setContentHolder(content);
            // Collect runs the caller's onButtonClick before content.OnClose. The window button
            // runs only OnClose.
            popupController.SetButtonsController(GenericPopupSingleButtonController.Create(
                                            controller, content.buttonsAnchor, "BUTTON_COLLECT",
                                            ()=>
                                            {
                                                onButtonClick();
                                                content.OnClose();
                                            }));

            popupController.setupWindowButton(_ => content.OnClose(), 0);

            return popupController;
        }

        /// <summary>
        /// worldPositionStays is false, so the popup keeps its prefab layout relative to the
        /// parent. If the prefab lacks a TPopupController component, GetComponent yields null.
        /// </summary>
        static TPopupController CreatePopup<TPopupController>(Transform parent, string prefabName = "GenericPopup_P") where TPopupController : GenericPopupController
        {
            GameObject go = GameObject.Instantiate(Resources.Load<GameObject>(prefabName), parent, false);
            return go.GetComponent<TPopupController>();
        }
    }
    public static class OnButtonPressedExtensions
    {
        /// <summary>
        /// A null delegate is replaced by one shared empty delegate, so callers never need a null
        /// check.
        /// </summary>
        public static void SafeInvoke(this PopupFactory.OnButtonPressed source, int index) => (source ?? _default).Invoke(index);

        static readonly PopupFactory.OnButtonPressed _default = index => { };
    }
}
