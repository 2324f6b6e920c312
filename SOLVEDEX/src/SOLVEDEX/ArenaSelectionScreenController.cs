/*
 * Runs the arena selection screen. Init adds a wallet widget to the screen's child canvas and a
 * powerups sidebar, plays a swipe sound when the looping scroll starts moving, and sizes the
 * scroll to the arena count. After the curtain hides, the screen may show the powerups tip bubble.
 * Selecting a cell or pressing back moves to another screen through the screens manager.
 */
namespace SOLVEDEX
{
	using Assets.GameAssets.Scripts.Context.Audio;
	using Assets.GameAssets.Scripts.Context.Audio.Generic;
	using PBConfig;
	using UnityEngine;
	using UnityEngine.SceneManagement;
	using UnityEngine.UI;

	public class ArenaSelectionScreenController : ScreenControllerBase<ArenaSelectionScreenParams>
	{
		[SerializeField] private LoopHorizontalScrollRectSnap scroll;
		[SerializeField] private Transform powerupsSidebarHolder;
		[SerializeField] private UIPeriodicShowHide _infoBubbleShowHide;

		/// <summary>
		/// Exposes the base class's AppController publicly.
		/// </summary>
		public AppController AppController => base.AppController;

		protected override void Init()
		{
			var uiWalletController = UIWalletController.Instantiate(GetComponentInChildren<Canvas>().transform);
			uiWalletController.Init(AppController);

			var sidebar = SideBarPowerupsController.Instantiate(this.powerupsSidebarHolder);
			sidebar.Init(AppController);

			scroll.OnScrollStarted += () =>
			{
				ArenaContext.SendPlayMessage(ArenaContext.SoundType.Swipe);
			};

			this.scroll.totalCount = this.AppController.ArenaManager.ArenaCount();
		}

		public override void OnCurtainHidden()
		{
			// The "default" generic UI config entry supplies the frequency passed to the bubble's
			// TryShow.
			var threshold = this.AppController.Config.GetFromDictionary<GenericUiConfig>("default")
				.ShowPowerupsTipFrequency;
			this._infoBubbleShowHide.TryShow(threshold);
		}

		public void OnSelectCell(ArenaConfig arenaConfig)
		{
			GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
			var arenaScreenParams = new ArenaRoomSelectionScreenParams();
			this.AppController.ScreensManager.ShowScreen(arenaScreenParams);
		}

		public void SetFocus(ArenaCellController controller)
		{
			// Centers the looping scroll on the given cell's transform.
			this.scroll.CenterOnItem(controller.transform);
		}

		protected override void OnBackButton()
		{
			var screenParams = new MainScreenParams();
			this.AppController.ScreensManager.ShowScreen(screenParams);
		}
	}
}
