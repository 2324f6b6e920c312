/*
 * Shows a game mode's localized name and description, and drives the countdown animation and
 * sounds from the remaining time. Render acts only when the whole-second count changes, so each
 * beep or voice plays once per second.
 */
using TMPro;
using Assets.GameAssets.Scripts.Context.Audio;
using UnityEngine;

namespace SOLVEDEX
{
	public abstract class GameModeDisplayController : MonoBehaviour
	{
		public TextMeshProUGUI gameModeNameText;
		public TextMeshProUGUI gameModeDescriptionText;

		private Animator _animator;

		/// <summary>
		/// int.MaxValue makes the first Render always act.
		/// </summary>
		private int _prevCounter = int.MaxValue;

		private void Awake()
		{
			_animator = GetComponent<Animator>();
		}

		public void Init(AppController appController, BaseGameMode gameMode)
		{
			gameModeNameText.text = appController.LocalizationManager.getLocalizedText(gameMode.GetName());
			gameModeDescriptionText.text = appController.LocalizationManager.getLocalizedText(gameMode.GetDescription());
		}

		public virtual void Render(BaseGameMode gameMode, double remainingTime)
		{
			// The cast truncates, so 2.7 seconds remaining counts as 2.
			int counter = (int) remainingTime;

			if (_prevCounter != counter)
			{
				_animator.SetInteger("Counter", counter);
				
				// Only 3, 2 and 1 play the count voice and beep; 0 plays the Go trigger and its
				// sounds instead.
				if (counter < 4 && counter > 0)
				{
					LevelCounterContext.SendPlayMessage(counter);
					LevelProcessContext.SendPlayMessage(LevelProcessContext.SoundType.BeepCount);
				}

				if (counter == 0)
				{	
					_animator.SetTrigger("Go");
					LevelProcessContext.SendPlayMessage(LevelProcessContext.SoundType.GoVoice);
					LevelProcessContext.SendPlayMessage(LevelProcessContext.SoundType.BeepEnd);
				}
			}

			_prevCounter = counter;
		}
	}
}
