using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using Minovo.Core.Systems.RpcCommandManager;
using PBConfig;
using SOLVEDEX.PlayerGame;
using SOLVEDEX.PlayerGame.Commands;
using SOLVEDEX.Popup;
using SOLVEDEX.Popup.Commands;
using SOLVEDEX.Rpc.Gacha;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    /// <summary>
    /// The gacha lockers (bronze, silver, gold): shows the prizes of the chosen locker and its roll price,
    /// claims the timed free bronze rolls, and rolls. A roll is paid with a free roll, the locker's tickets
    /// (RollPrice) or, without tickets, its FallbackPrice; the server (RollGachaCommand) picks the prize,
    /// which is then credited: currencies, tickets and medals to the wallet, power-ups to the inventory, a
    /// character (or its alternative reward when already owned).
    /// </summary>
    public class GachaScreenController : ScreenControllerBase<GachaScreenParams>
    {
        private static readonly string[] RollTypes = { "Bronze", "Silver", "Gold" };

        [SerializeField]
        private Image[] _lockerTabs;
        [SerializeField]
        private Transform _prizesParent;
        [SerializeField]
        private GameObject _prizeCellPrefab;
        [SerializeField]
        private TextMeshProUGUI _priceText;
        [SerializeField]
        private Image _priceIcon;
        [SerializeField]
        private Button _rollButton;
        [SerializeField]
        private Button _videoButton;
        [SerializeField]
        private GameObject _freeRollTimerPanel;
        [SerializeField]
        private TextMeshProUGUI _freeRollTimer;
        [SerializeField]
        private GameObject _resultPanel;
        [SerializeField]
        private Image _resultIcon;
        [SerializeField]
        private TextMeshProUGUI _resultText;

        private UIWalletController _wallet;
        private GachaType _gachaType;
        private List<GachaPrizeConfig> _prizeConfigs;
        private List<Prize> _prizes;

        private GachaManager Gacha { get { return AppController.GachaManager; } }

        protected override void Init()
        {
            _wallet = UIWalletController.Instantiate(GetComponentInChildren<Canvas>().transform);
            _wallet.Init(AppController);
            _resultPanel.SetActive(false);
            ShowLocker(ScreenParams.GachaType);
            ClaimFreeRolls();
            StartCoroutine(UpdateTimer());
        }

        public void SelectLocker(int gachaType)
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
            _resultPanel.SetActive(false);
            ShowLocker((GachaType)gachaType);
        }

        private void ShowLocker(GachaType gachaType)
        {
            _gachaType = gachaType;
            for (int i = 0; i < _lockerTabs.Length; i++)
            {
                _lockerTabs[i].enabled = i == (int)gachaType;
            }

            string rollType = RollTypes[(int)gachaType];
            _prizeConfigs = AppController.Config.Get<GachaPrizeConfig>().Values.Cast<GachaPrizeConfig>()
                .Where(p => p.GachaType == rollType).OrderBy(p => p.SortOrder).ToList();
            _prizes = AppController.GachaPrizeManager.GetPrizes(gachaType);

            foreach (Transform cell in _prizesParent)
            {
                Destroy(cell.gameObject);
            }
            foreach (var prize in _prizes)
            {
                var cell = Instantiate(_prizeCellPrefab, _prizesParent);
                cell.GetComponent<Image>().sprite = PrizeSprite(prize);
                cell.GetComponentInChildren<TextMeshProUGUI>().text = prize.Value.ToCurrency();
            }
            UpdatePrice();
        }

        private GachaRollConfig RollConfig
        {
            get { return AppController.Config.GetFromDictionary<GachaRollConfig>(_gachaType.ToString()); }
        }

        // The price of the next roll: null for a free roll.
        private Price NextRollPrice()
        {
            if (Gacha.CanRollForFree(_gachaType))
            {
                return null;
            }
            var wallet = AppController.PlayerGameManager.GetPlayerGame().Wallet;
            return wallet.CanSpend(RollConfig.RollPrice) ? RollConfig.RollPrice : RollConfig.FallbackPrice;
        }

        private void UpdatePrice()
        {
            Price price = NextRollPrice();
            if (price == null)
            {
                _priceText.text = AppController.LocalizationManager.getLocalizedText("FREE");
                _priceIcon.enabled = false;
                return;
            }
            string currency = price.Currencies.Keys.First();
            _priceText.text = price.Currencies[currency].ToCurrency();
            _priceIcon.sprite = WalletManager.LoadCurrencySprite(currency);
            _priceIcon.enabled = true;
        }

        // Credits the free bronze rolls whose timer has run out and restarts the timer.
        private void ClaimFreeRolls()
        {
            if (Gacha.bronzeRollTimeLeft > 0 || AppController.PlayerGameManager.GetPlayerGame().Gacha.FreeRollsEarned > 0)
            {
                return;
            }
            RpcCommands.Send<ClaimFreeRollsCommand>().Then(command =>
            {
                if (!command.IsSuccess())
                {
                    return;
                }
                var config = AppController.Config.GetFromDictionary<GachaRollConfig>(GachaType.BRONZE.ToString());
                double now = AppController.TimeManager.CurrentTimeStamp();
                Gacha.SetFreeRolls(now, now + config.RestorationTime, command.GetDto().FreeRollsAvailable + config.RestoredBronzeTicketsValue);
                UpdatePrice();
            });
        }

        public void OnRollButton()
        {
            _resultPanel.SetActive(false);
            Price price = NextRollPrice();
            var playerGame = AppController.PlayerGameManager.GetPlayerGame();
            if (price != null && !playerGame.Wallet.CanSpend(price))
            {
                GenericContext.SendPlayMessage(GenericContext.SoundType.LockedContentTap);
                AppController.TriggerMessage(new PopupMessage(new ShowNotEnoughMoney(price)));
                return;
            }

            GachaType gachaType = _gachaType;
            _rollButton.interactable = false;
            RpcCommands.Send<RollGachaCommand>(RollTypes[(int)gachaType], false, price == null).Then(command =>
            {
                _rollButton.interactable = true;
                if (!command.IsSuccess())
                {
                    return;
                }
                var dto = command.GetDto();
                if (price == null)
                {
                    var gacha = playerGame.Gacha;
                    Gacha.SetFreeRolls(gacha.LastFreeRollTimestamp, gacha.NextFreeRollTime, System.Math.Max(0, gacha.FreeRollsEarned - 1));
                }
                else
                {
                    AppController.PlayerGameManager.Spend(price);
                }

                int index = _prizeConfigs.FindIndex(p => p.SortOrder == dto.PrizeSortOrder);
                if (index >= 0)
                {
                    Prize prize = _prizes[index];
                    if (dto.PrizeCount > 0)
                    {
                        prize.Value = dto.PrizeCount;
                    }
                    GrantPrize(prize);
                }
                AppController.PlayerGameManager.Save();
                _wallet.UpdateWallet();
                ShowLocker(gachaType);
            });
        }

        // A watched video earns a free roll.
        public void OnWatchVideoButton()
        {
            _videoButton.interactable = false;
            var placement = AppController.AdsManager.CreatePlacement("gacha", string.Empty);
            placement.SetAnalyticsInfo("gacha", 1, 0);
            placement.ShowAsync().Then(result =>
            {
                if (!result.Success)
                {
                    _videoButton.interactable = true;
                    return;
                }
                RpcCommands.Send<WatchGachaVideoCommand>().Then(command =>
                {
                    _videoButton.interactable = true;
                    if (!command.IsSuccess())
                    {
                        return;
                    }
                    var dto = command.GetDto();
                    var gacha = AppController.PlayerGameManager.GetPlayerGame().Gacha;
                    Gacha.SetAds(dto.LastTimeAdsWatched, dto.NextAdsTimestamp);
                    Gacha.SetFreeRolls(gacha.LastFreeRollTimestamp, gacha.NextFreeRollTime, dto.FreeRollsEarnedByAds);
                    UpdatePrice();
                });
            });
        }

        private void GrantPrize(Prize prize)
        {
            var playerGame = AppController.PlayerGameManager.GetPlayerGame();
            switch (prize.Type)
            {
                case GachaPrizeType.Regular:
                case GachaPrizeType.Premium:
                case GachaPrizeType.Tickets:
                case GachaPrizeType.Medals:
                    playerGame.Wallet.IncEarnedAmount(prize.PrizeUid, prize.Value);
                    break;
                case GachaPrizeType.Powerups:
                    playerGame.AddItemToInventory(prize.PrizeUid, prize.Value);
                    break;
                case GachaPrizeType.Characters:
                    if (playerGame.IsCharacterGotByPlayer(prize.PrizeUid))
                    {
                        foreach (var currency in prize.altReward.Currencies)
                        {
                            playerGame.Wallet.IncEarnedAmount(currency.Key, currency.Value);
                        }
                    }
                    else
                    {
                        AppController.TriggerMessage(new PlayerGameMessage(new AddCharacter(prize.PrizeUid)));
                    }
                    break;
            }
            _resultIcon.sprite = PrizeSprite(prize);
            _resultText.text = "+" + prize.Value.ToCurrency();
            _resultPanel.SetActive(true);
        }

        private static Sprite PrizeSprite(Prize prize)
        {
            switch (prize.Type)
            {
                case GachaPrizeType.Characters:
                    return Resources.Load<Sprite>("CharacterIcons/" + prize.PrizeUid);
                case GachaPrizeType.Powerups:
                    return Resources.Load<Sprite>("PowerUps/" + prize.PrizeUid);
                default:
                    return WalletManager.LoadCurrencySprite(prize.PrizeUid);
            }
        }

        private IEnumerator UpdateTimer()
        {
            while (true)
            {
                float timeLeft = Gacha.bronzeRollTimeLeft;
                _videoButton.gameObject.SetActive(Gacha.adsRollTimeLeft <= 0);
                _freeRollTimerPanel.SetActive(_gachaType == GachaType.BRONZE && timeLeft > 0 && !Gacha.CanRollForFree(GachaType.BRONZE));
                _freeRollTimer.text = MinoVo.Util.SecondsToHMS(timeLeft);
                yield return new WaitForSeconds(1);
            }
        }
    }
}
