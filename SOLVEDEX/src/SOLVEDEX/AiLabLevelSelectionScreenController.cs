using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
	/// <summary>
	/// AI lab entry: one button per level of the config (named after the level uid) that opens the lab on it.
	/// </summary>
	public class AiLabLevelSelectionScreenController : ScreenControllerBase<AiLabLevelSelectionScreenParams>
	{
		[SerializeField] private Transform levelList = null;
		[SerializeField] private Button levelButtonTemplate = null;

		protected override void Init()
		{
			levelButtonTemplate.gameObject.SetActive(false);
			foreach (PBConfig.LevelConfig level in AppController.Config.Get<PBConfig.LevelConfig>().Values)
			{
				if (string.IsNullOrEmpty(level.OnlineData))
				{
					continue;
				}

				string levelData = level.OnlineData;
				Button button = Instantiate(levelButtonTemplate, levelList);
				button.name = level.Uid;
				button.GetComponentInChildren<TextMeshProUGUI>(true).text = level.Uid;
				button.onClick.AddListener(() => AppController.ScreensManager.ShowScreen(
					new AiLabGameScreenParams(StringCompressor.InflateBase64String(levelData))));
				button.gameObject.SetActive(true);
			}
		}
	}
}
