using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    /// <summary>
    /// A rank badge: the rank's picture (Resources/RankBadges/&lt;rank&gt;) and its number, or the infinity sign
    /// past the last rank.
    /// </summary>
    public class RankBadgeController : MonoBehaviour
    {
        private const string BadgeSpritePath = "RankBadges/";
        private const string Infinity = "\u221E";

        [SerializeField] private Image _badgeImage;
        [SerializeField] private TextMeshProUGUI _rankText;

        public void RefreshForRank(int rank)
        {
            _badgeImage.sprite = Resources.Load<Sprite>(BadgeSpritePath + rank);
            _rankText.text = rank.ToString();
        }

        public void SetInfinity()
        {
            _badgeImage.sprite = Resources.Load<Sprite>(BadgeSpritePath + Infinity);
            _rankText.text = Infinity;
        }
    }
}
