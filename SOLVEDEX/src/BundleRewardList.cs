/*
 * Shows the rewards of an in-app bundle in four inspector-assigned widgets: coins, gems, medals
 * and a power-up. Init first rebuilds the key-to-sprite map, then sets each widget's visibility
 * and fills it with a sprite looked up by reward key and an amount parsed from the reward's string
 * value. GetSprite depends on InitSprites having run earlier in the same Init call.
 */
using System.Collections.Generic;
using Caldavel.Core.Extensions;
using PBConfig;
using UnityEngine;
using SOLVEDEX.Popup;
using SOLVEDEX.Popup.Commands;

public class BundleRewardList : MonoBehaviour
{
    [Header("Sprites")]
    [SerializeField]
    private Sprite _gems;
    [SerializeField]
    private Sprite _coins;
    [SerializeField]
    private Sprite _goldenMedalsSprite;
    [SerializeField]
    private Sprite _silverMedalsSprite;
    [SerializeField]
    private Sprite _bronzeMedalsSprite;
    [SerializeField]
    private Sprite _chickenPowerUp;

    [Space(10f)]
    [SerializeField]
    private BundleRewardItem _regularReward;
    [SerializeField]
    private BundleRewardItem _premiumReward;
    [SerializeField]
    private BundleRewardItem _medalsReward;
    [SerializeField]
    private BundleRewardItem _powerUpReward;
    private Dictionary<string, Sprite> _sprites;

    private readonly string CHICKEN_POWERUP = "chicken";

    public void Init(IAPReward rewards)
    {
        InitSprites();

        _regularReward.gameObject.SetActive(false);
        _premiumReward.gameObject.SetActive(false);
        // Medals and power-ups start visible whenever their dictionaries have entries; the blocks
        // below then narrow this to entries whose parsed amount is positive.
        _medalsReward.gameObject.SetActive(rewards.Medals != null && rewards.Medals.Count > 0);
        _powerUpReward.gameObject.SetActive(rewards.PowerUps != null && rewards.PowerUps.Count > 0);

        // int.TryParse writes 0 when parsing fails, so a non-numeric currency amount shows as 0
        // instead of throwing.
        int value = 0;
        foreach (var currency in rewards.Currencies)
        {
            if (currency.Key == "regular")
            {
                _regularReward.gameObject.SetActive(true);
                int.TryParse(currency.Value, out value);
                _regularReward.Init(GetSprite(currency.Key), value);
            }
            else if (currency.Key == "premium")
            {
                int.TryParse(currency.Value, out value);
                _premiumReward.gameObject.SetActive(true);
                _premiumReward.Init(GetSprite(currency.Key), value);
            }
        }

        if (rewards.Medals != null)
        {
            bool hasMedals = false;
            // Only the first medal entry in enumeration order with a positive amount is shown;
            // e.g. gold "0" and silver "3" display the silver sprite with 3.
            foreach (var medal in rewards.Medals)
            {
                int.TryParse(medal.Value, out value);
                if (value > 0)
                {
                    _medalsReward.Init(GetSprite(medal.Key), value);
                    hasMedals = true;
                    break;
                }
            }
            _medalsReward.gameObject.SetActive(hasMedals);
        }

        if (rewards.PowerUps != null)
        {
            var powerUp = rewards.PowerUps;
            bool hasPowerUp = false;
            // Every entry re-initialises the same widget, so the last entry enumerated is the one
            // displayed, while the widget stays visible if any entry had a positive amount.
            foreach (var item in powerUp)
            {
                int.TryParse(item.Value, out value);

                _powerUpReward.Init(GetSprite(item.Key), value);
                hasPowerUp = hasPowerUp || (!item.Value.IsNullOrEmpty() && value > 0);
            }
            _powerUpReward.gameObject.SetActive(hasPowerUp);
        }
    }

    private void InitSprites()
    {
        // A fresh dictionary on each call keeps repeated Init calls from failing on duplicate Add
        // keys.
        _sprites = new Dictionary<string, Sprite>();

        _sprites.Add("premium", _gems);
        _sprites.Add("regular", _coins);

        _sprites.Add("bronze_medals", _bronzeMedalsSprite);
        _sprites.Add("silver_medals", _silverMedalsSprite);
        _sprites.Add("gold_medals", _goldenMedalsSprite);

        _sprites.Add(CHICKEN_POWERUP, _chickenPowerUp);
    }

    private Sprite GetSprite(string category)
    {
        // An unknown key logs the missing key and yields a null sprite instead of throwing.
        if (_sprites.ContainsKey(category))
        {
            return _sprites[category];
        }
        print("_sprites don`t have " + category + " key");
        return null;
    }
}
