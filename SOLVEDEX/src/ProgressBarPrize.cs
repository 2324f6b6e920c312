/*
 * One reward marker on a social progress bar. It shows the number of friends required, the reward
 * text and image, and optionally a check mark. Init fills it from a SocialReward by switching on
 * reward.Type and casting to the matching subclass. A click passes the stored index to
 * SocialScreenRewardPanel.ShowReward, while Bounce and GetRewardButtonLocalPosition let the owning
 * panel animate and place the marker.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Minovo.Core.Extensions.Unity;
using SOLVEDEX;

public class ProgressBarPrize : MonoBehaviour
{
	[SerializeField] private LocalizedTextPro _textGoal;
	[SerializeField] private LocalizedTextPro _textReward;

	[SerializeField] private Image _rewardImage;
	[SerializeField] private Image _checkMark;

	[SerializeField] private RectTransform _imageRect;
	[SerializeField] private RectTransform _parent;

	[SerializeField] private Animator _buttonAnimator;
	[SerializeField] private Button _prizeButton;

	private int _currentRewardIndex;

	private SocialScreenRewardPanel _socialScreenRewardPanel;

	public ProgressBarPrize Init(SocialReward reward, int rewardIndex, SocialScreenRewardPanel _socialScreen,
		bool check)
	{
		_socialScreenRewardPanel = _socialScreen;
		_prizeButton.ReplaceOnClick(OnPrizeButtonClicked);

		// The FRIENDS text is loaded first so its localized string can be read back as a suffix.
		// For example, RequiredFriends 5 gives "5 " plus that text, while 0 gives the literal
		// "CONNECT".
		_textGoal.SetTextId("FRIENDS");
		if (check)
		{
			Check();
		}

		var goal = reward.RequiredFriends == 0 ? "CONNECT" : reward.RequiredFriends + " " + _textGoal.Text.text;
		_textGoal.Text.text = goal;

		_currentRewardIndex = rewardIndex;

		switch (reward.Type)
		{
			// The Type string must match the reward's subclass, because the as-cast gives null
			// otherwise.
			case "character":
				var characterReward = reward as SocialCharacterReward;
				_textReward.SetTextId("LEGENDARY");
				Sprite charSprite = Resources.Load<Sprite>(characterReward.Image);
				// If Resources.Load finds no sprite, the prefab's sprite is kept.
				if (charSprite)
				{
					_rewardImage.sprite = charSprite;
				}
				break;
			case "coins_extra_percent":
				var percentReward = reward as SocialPercentageReward;
				_textReward.SetTextId("TO_ALL");
				// For example, Percent 10 becomes "+10% " followed by the localized TO_ALL text.
				_textReward.Text.text = "+" + percentReward.Percent + "% " + _textReward.Text.text;
				Sprite percentSprite = Resources.Load<Sprite>(percentReward.Image);
				if (percentSprite)
				{
					_rewardImage.sprite = percentSprite;
				}
				break;
			case "currency_reward":
				var reward2 = reward as SocialCurrencyReward;
				// Premium maps to GEMS and every other currency to COINS. For example, RewardValue
				// 100 in coins reads "100 " plus the COINS text.
				string strCurrent = reward2.CurrentCurrency == CurrencyTypes.Premium ? "GEMS" : "COINS";
				_textReward.SetTextId(strCurrent);
				_textReward.Text.text = reward2.RewardValue + " " + _textReward.Text.text;
				Sprite currencySprite = Resources.Load<Sprite>(reward2.Image);
				if (currencySprite)
				{
					_rewardImage.sprite = currencySprite;
				}
				break;
			default:
				print("type missmatch");
				break;
		}

		// Resizes the image to its sprite's pixel size. This also runs for an unmatched type,
		// using whatever sprite the image already has.
		_rewardImage.SetNativeSize();

		return this;
	}

	public float GetRewardButtonLocalPosition()
	{
		// Returns the parent transform's local x, not the button's own position.
		return _parent.localPosition.x;
	}

	public void Bounce()
	{
		_buttonAnimator.SetTrigger("bounce");
	}

	public void OnPrizeButtonClicked()
	{
		_socialScreenRewardPanel.ShowReward(_currentRewardIndex);
	}

	public void Check()
	{
		// A DOTween tween that fades the check mark's colour to white over 0.3 seconds.
		_checkMark.DOColor(Color.white, 0.3f);
	}
}
