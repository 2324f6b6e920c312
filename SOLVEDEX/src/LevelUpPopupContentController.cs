/*
 * Content for the level-up popup. Create loads the prefab and writes the level and congratulation
 * texts. It converts the level config's reward strings into amounts and shows the coin and gem
 * totals. It also shows the first unlocked item's sprite when the config lists any. OnClose sets
 * the wallet's currency animation to start at the buttons anchor, credits the stored reward to the
 * player's wallet, and then runs the finalizer.
 */
using System.Collections.Generic;
using System.Linq;
using SOLVEDEX;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using PBConfig;
using Random = UnityEngine.Random;

public class LevelUpPopupContentController : GenericPopupContentController
{

    [SerializeField] GameObject _newContent;

    [SerializeField] LocalizedTextPro _gemsRewardText;
    [SerializeField] LocalizedTextPro _coinsRewardText;
    [SerializeField] LocalizedTextPro _levelText;
    [SerializeField] LocalizedTextPro _congratsText;

    [SerializeField]
    AsyncRawImage _characterImage;

    [SerializeField]
    Image _unlockedItem;

    /// <summary>
    /// Resources path of the prefab that Create instantiates.
    /// </summary>
    const string POPUP_CONTENT_PREFAB_LEVEL_UP_S = "LevelUpContent_P";

    System.Action _finalizer;

    AppController _appController;

    Dictionary<string, long> _reward;

    public static LevelUpPopupContentController Create<T>(AppController appController, PopupManager manager, PlayerLevelConfig config, int level, System.Action finalizer) where T : LevelUpPopupContentController
    {
        GameObject contentGO = Instantiate(Resources.Load<GameObject>(POPUP_CONTENT_PREFAB_LEVEL_UP_S));

        var content = contentGO.GetComponent<LevelUpPopupContentController>();
        content.buttonsAnchor.gameObject.SetActive(true);

        content._appController = appController;
        content._levelText.Text.text = appController.LocalizationManager.getLocalizedText("LEVEL") + " " + level;

        content._congratsText.Text.text = appController.LocalizationManager.getLocalizedText("POPCORN_POPUP_COLLECT_TITLE") + "!";
        // Level 1 always yields zero of both currencies. Above level 1, each reward value is
        // parsed and any non-numeric one counts as 0. For example, regular "150" and premium "x"
        // give 150 and 0.
        content._reward = level > 1 ? config.Reward.ToDictionary(a => a.Key, a => long.TryParse(a.Value, out long parsed) ? parsed : 0) : new Dictionary<string, long> { { "regular", 0 }, { "premium", 0 } };
        // A currency missing from the reward is shown as 0.
        content._coinsRewardText.Text.text = (content._reward.TryGetValue("regular", out long buffer) ? buffer : 0).ToString();
        content._gemsRewardText.Text.text = (content._reward.TryGetValue("premium", out buffer) ? buffer : 0).ToString();
        content._finalizer = finalizer;

        // Only the first unlocked item is shown. A non-null list must therefore hold at least one
        // entry.
        if (config.UnlockedItems != null)
        {
            content._newContent.SetActive(true);
            content._unlockedItem.sprite = Resources.Load(config.UnlockedItems[0], typeof(Sprite)) as Sprite;
        }
        else
        {
            content._newContent.SetActive(false);
        }

        return content;
    }

    public void OnClose()
    {
        // The animation start point is set before the wallet is credited.
        UIWalletController.SetCurrencyAnimationStartFrom(buttonsAnchor.position);
        _appController.PlayerGameManager.GetPlayerGame().Wallet.IncEarnedAmount(_reward);
        _finalizer.SafeInvoke();
    }
}
