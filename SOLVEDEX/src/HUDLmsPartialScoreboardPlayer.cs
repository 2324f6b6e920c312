using System.Collections;
using SOLVEDEX;
using TMPro;
using UnityEngine;

/// <summary>
/// One runner-up line of the last-man-standing round scoreboard: character icon, name and score.
/// </summary>
public class HUDLmsPartialScoreboardPlayer : MonoBehaviour
{
    [SerializeField]
    private CharacterImage _characterImage;
    [SerializeField]
    private TextMeshProUGUI _nameText;
    [SerializeField]
    private TextMeshProUGUI _scoreText;

    public void Setup(AppController appController, IDictionary charConfig, Player player, string tierName)
    {
        if (charConfig == null || charConfig.Contains(player.CharacterUid))
            _characterImage.Setup(player.CharacterUid, CharacterPrefabType.UIIcon, false, player.Tier);
        _nameText.text = player.Name;
        if (player.coloridx >= 0)
            _nameText.color = appController.AppSettings.GetPlayerOutlineColor(player.coloridx);
        _scoreText.text = player.PlayerStats.score.ToString();
    }

    public void SetVisible(bool visible)
    {
        gameObject.SetActive(visible);
    }
}
