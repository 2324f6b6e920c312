/*
 * Fills one theme cell in the theme scroll and handles its purchase. ScrollCellIndex maps the cell
 * index to a theme name, gathers every theme config with that name, and shows the first theme's
 * unlock-all price, the total room count, a background from the first theme that has a room, and a
 * buy or owned button depending on whether any of those rooms is still missing.
 * BuyAllRoomsForTheme purchases through the first theme's uid and mirrors the bought rooms and all
 * grouped themes into the local player game.
 */
using System.Collections.Generic;
using System.Linq;
using RpcCommandManager = Minovo.Core.Systems.RpcCommandManager;
using MinoVo.Core;
using SOLVEDEX.Popup;
using SOLVEDEX.Popup.Commands;
using SOLVEDEX.Rpc.Room;
using PBConfig;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Assets.GameAssets.Scripts.Context.Audio;

namespace SOLVEDEX
{
    public class ThemeCellShopController : MonoBehaviour
    {
        ShopThemesController _screen;
        List<VisualThemeConfig> _themes;
        AppController _app;

        [SerializeField]
        GameObject btnBuy;
        [SerializeField]
        GameObject btnOwned;
        [SerializeField]
        LocalizedTextPro themeName;
        [SerializeField]
        LocalizedTextPro mode;
        [SerializeField]
        LocalizedTextPro descr;
        [SerializeField]
        TextMeshProUGUI roomCount;
        [SerializeField]
        GameObject[] whatsNewPrefabs;
        [SerializeField]
        BadgeController buyBadge;
        [SerializeField]
        Transform bgHolder;

        void ScrollCellIndex(int idx)
        {
            _screen = GetComponentInParent<ShopThemesController>();
            _app = _screen.app;

            var name = _app.VisualThemeManager.NameByIndex(idx);
            _themes = _app.VisualThemeManager.ThemesForName(name);

            // The badge is shown once per currency in the first theme's unlock price; _themes must
            // contain at least one theme.
            foreach (var currency in _themes[0].UnlockAllPrice.Currencies.Keys)
            {
                buyBadge.Show(_themes[0].UnlockAllPrice.Currencies[currency].ToCurrency(), WalletManager.LoadCurrencySprite(currency));
            }

            themeName.Text.text = name;
            roomCount.text = _app.ArenaRoomManager.GetAllRoomsForThemes(_themes).Count.ToString();

            RoomConfig room = null;
            // Themes are tried in list order, and the first with a room supplies both the
            // background and the what's-new markers.
            foreach (var theme in _themes)
            {
                room = _app.ArenaRoomManager.GetFirstRoomForTheme(theme.Uid);
                if (room != null)
                    break;
            }

            if (room != null && !string.IsNullOrEmpty(room.BackgroundPrefab))
            {
                // Removing the first child lets a reused cell swap its previous background for the
                // new one.
                if (bgHolder.childCount > 0)
                {
                    Destroy(bgHolder.transform.GetChild(0).gameObject);
                }
                Instantiate(Resources.Load<GameObject>("RoomBackgrounds/" + room.BackgroundPrefab), bgHolder.transform);
            }

            // The buy button stays visible while any room of the grouped themes is unowned, e.g.
            // owning two of five rooms still shows buy.
            var notOwnedRooms = _app.ArenaRoomManager.GetAllRoomsForThemes(_themes).Where(r => !_app.PlayerGameManager.GetPlayerGame().IsRoomGotByPlayer(r.Uid)).ToList();

            if (notOwnedRooms.Count > 0)
            {
                btnBuy.SetActive(true);
                btnOwned.SetActive(false);
            }
            else
            {
                btnBuy.SetActive(false);
                btnOwned.SetActive(true);
            }

            if (room != null && !string.IsNullOrEmpty(room.WhatsNewPrefab))
            {
                foreach (var item in whatsNewPrefabs)
                {
                    // Substring match on the GameObject name: a value "NewEnemies,NewTraps" turns
                    // on markers with those names and hides the rest. With no room or an empty
                    // value the markers keep their state.
                    item.SetActive(room.WhatsNewPrefab.Contains(item.name));
                }
            }
        }

        public void BuyAllRoomsForTheme()
        {
            btnBuy.GetComponent<Button>().interactable = false;

            // Only the first theme's uid is sent, while on success every theme in the group is
            // marked owned locally.
            RpcCommandManager.RpcCommands.Send<PurchaseThemeCommand>(_themes[0].Uid, true).Then(response =>
            {
                if (response.IsSuccess())
                {
                    CharacterContext.SendPlayMessage(CharacterContext.SoundType.Buy);
                    foreach (var roomUid in response.GetDto().PurchasedRooms)
                    {
                        // The checks keep rooms and themes the player already has from being added
                        // again.
                        if (!_app.PlayerGameManager.GetPlayerGame().IsRoomGotByPlayer(roomUid))
                        {
                            _app.PlayerGameManager.GetPlayerGame().AddRoom(roomUid);
                        }
                    }
                    foreach (var theme in _themes)
                    {
                        if (!_app.PlayerGameManager.GetPlayerGame().IsThemeGotByPlayer(theme.Uid))
                        {
                            _app.PlayerGameManager.GetPlayerGame().AddTheme(theme.Uid);
                        }
                    }
                    btnBuy.SetActive(false);
                    btnOwned.SetActive(true);
                }
                else if (response.IsFailure())
                {
                    AppController.TriggerMessage(new PopupMessage(new ShowNotEnoughMoney(_themes[0].UnlockAllPrice)));
                }

                // Re-enabled after both outcomes; on success the buy button is already hidden.
                btnBuy.GetComponent<Button>().interactable = true;
            }).Done();
        }

        public void OnOwnedClicked()
        {
            AppController.QueueMessage(new PopupMessage(new FloatingText(_app.LocalizationManager.getLocalizedText("THEME_OWNED"))));
        }
    }
}
