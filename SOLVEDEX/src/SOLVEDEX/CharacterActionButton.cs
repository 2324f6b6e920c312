/*
 * Button bound to one character action. Setup shows the button only for a non-null action, fills
 * the optional name, description and invite background, and wires up the ads overlay when the
 * action is a get-from-ads action. When that overlay's timer finishes, OnReady refreshes the
 * action and runs Setup again. A press executes the action and raises OnPressed once it is done.
 */
namespace SOLVEDEX
{
	using System;
	using SOLVEDEX.CharacterActions;
	using Minovo.Core.Extensions.Unity;
	using TMPro;
	using UnityEngine;
	using UnityEngine.UI;

	public class CharacterActionButton : MonoBehaviour
	{
		[SerializeField] private Transform _invitableBg;
		[SerializeField] private AdsUnlockOverlay _adsUnlockOverlay;
		[SerializeField] private LocalizedTextPro _buttonNameText;
		[SerializeField] private TextMeshProUGUI _buttonDescText;

		private Button _button;
		private CharacterActionBase _characterAction;

		public event Action OnPressed;

		public AdsUnlockOverlay AdsUnlockOverlay => this._adsUnlockOverlay;

		private void Awake()
		{
			this._button = GetComponent<Button>();
			this._button.ReplaceOnClick(this.OnButtonPressed);
		}

		public void Setup(CharacterActionBase action)
		{
			// A null action hides the button, and the previously stored action is kept.
			gameObject.SetActive(action != null);

			if (action == null)
			{
				return;
			}

			this._characterAction = action;

			// These fields may be left unassigned in the inspector, hence the null checks.
			if (this._buttonNameText != null)
			{
				this._buttonNameText.Text.text = action.Name;
			}

			if (this._buttonDescText != null)
			{
				this._buttonDescText.text = action.Description;
			}

			if (this._invitableBg != null)
			{
				this._invitableBg.gameObject.SetActive(action.IsInvitingAction);
			}


			this.SetupAdsWidget(action as GetCharacterFromAdsAction);
		}

		private void SetupAdsWidget(GetCharacterFromAdsAction adsAction)
		{
			if (this._adsUnlockOverlay == null)
			{
				return;
			}

			this._adsUnlockOverlay.gameObject.SetActive(adsAction != null);

			if (adsAction != null)
			{
				this._adsUnlockOverlay.Setup(adsAction.Character);
				// Removing the handler before adding it keeps a single subscription when Setup
				// runs again, including when it is called from OnReady.
				this._adsUnlockOverlay.OnReady -= OnReady;
				this._adsUnlockOverlay.OnReady += OnReady;
			}
			else
			{
				// For a non-ads action the handler is detached, so a finishing timer no longer
				// re-runs this button's Setup.
				this._adsUnlockOverlay.OnReady -= OnReady;
			}
		}

		private void OnReady()
		{
			var adsAction = this._characterAction as GetCharacterFromAdsAction;

			if (adsAction != null)
			{
				adsAction.Refresh();
				this.Setup(this._characterAction);
			}
		}

		private void OnDestroy()
		{
			// Detaches from the overlay so it no longer calls back into this destroyed button.
			if (this._adsUnlockOverlay != null)
			{
				this._adsUnlockOverlay.OnReady -= OnReady;
			}
		}

		private void OnButtonPressed()
		{
			this._characterAction.Execute().Done(() =>
			{
				OnPressed.SafeInvoke();
			});
		}
	}
}
