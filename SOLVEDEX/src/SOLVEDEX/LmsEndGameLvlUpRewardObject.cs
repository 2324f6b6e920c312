namespace SOLVEDEX
{
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// One reward of a character level-up on the end game screen: the currency icon and the amount.
    /// </summary>
    public class LmsEndGameLvlUpRewardObject : MonoBehaviour
    {
        [SerializeField]
        private Image _icon;

        [SerializeField]
        private TextMeshProUGUI _amount;

        public static LmsEndGameLvlUpRewardObject Create(Transform parent, Sprite icon, string amount)
        {
            var reward = Instantiate(Resources.Load<GameObject>("LmsEndGameLvlUpRewardObject"), parent, false)
                .GetComponent<LmsEndGameLvlUpRewardObject>();
            reward._icon.sprite = icon;
            reward._amount.text = "+" + amount;
            return reward;
        }
    }
}
