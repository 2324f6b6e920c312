/*
 * Keeps a character's get and rent buttons in step with the actions the characters manager
 * returns. Init must come first: it stores the app controller and readies the get button's ads
 * overlay. It also makes a press on either button re-run Refresh for the current character.
 */
namespace SOLVEDEX
{
	using SOLVEDEX.CharacterActions;
	using UnityEngine;
	using UnityEngine.UI;

	public class CharacterActionButtonsController : MonoBehaviour
	{
		[Header("Buttons")]
		[SerializeField] private CharacterActionButton _getButton;
		[SerializeField] private CharacterActionButton _rentButton;

		private AppController _appController;
		private Character _character;

		public void Init(AppController appController)
		{
			this._appController = appController;

			var adsUnlockOverlay = this._getButton.AdsUnlockOverlay;
			if (adsUnlockOverlay != null)
			{
				adsUnlockOverlay.Init(appController);
			}

			this._getButton.OnPressed += this.Refresh;
			this._rentButton.OnPressed += this.Refresh;
		}

		private void OnDestroy()
		{
			this._getButton.OnPressed -= this.Refresh;
			this._rentButton.OnPressed -= this.Refresh;
		}

		public void RefreshForCharacter(Character character)
		{
			this._character = character;

			// Logs the remaining wait only for ad-locked characters that have a next-ad time set.
			if (this._character.IsLockedByAds() && this._character.NextTimeAdAvailable > 0)
			{
				var timeStamp = this._appController.TimeManager.CurrentTimeStamp();
				Debug.LogFormat("Waiting time: {0}", this._character.NextTimeAdAvailable - timeStamp);
			}


			this.Refresh();
		}

		/// <summary>
		/// Each button hides itself when the manager returns no action for it.
		/// </summary>
		private void Refresh()
		{
			var charactersManager = this._appController.CharactersManager;
			var rentAction = charactersManager.GetRentAction(this._character);
			this._rentButton.Setup(rentAction);

			var action = charactersManager.GetMainAction(this._character);
			this._getButton.Setup(action);
		}
	}
}
