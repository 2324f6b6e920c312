/*
 * Shows one player's end-of-match score card. Create loads the card prefab from Resources and runs
 * Init, which fills the texts from a PlayerData value. Flags, saves and KOs go to the Wins, Kills
 * and Deaths fields in the player's color. Init also sets trophies as a localized gain or loss,
 * coins, the name, an optional friend bonus line and a rank badge. The three stat marks start
 * hidden, each AddMark call switches one on, and Show fires the animator's Show trigger.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class CtfEndGamePlayerScoreController : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI WinsText;
        [SerializeField] private TextMeshProUGUI KillsText;
        [SerializeField] private TextMeshProUGUI DeathsText;
        [SerializeField] private TextMeshProUGUI TrophiesText;
        [SerializeField] private TextMeshProUGUI CoinsText;

        [SerializeField] private TextMeshProUGUI PositionValueText;
        [SerializeField] private TextMeshProUGUI PositionNameText;
        [SerializeField] private TextMeshProUGUI NameText;
        [SerializeField] private TextMeshProUGUI XPText;
        [SerializeField] private TextMeshProUGUI FriendsPercentageValueText;

        [SerializeField] private GameObject FriendBonus;

        [SerializeField] private Image WinsMark;
        [SerializeField] private Image KillsMark;
        [SerializeField] private Image DeathsMark;
        [SerializeField] private Image MVPTag;
        [SerializeField] private Image LVPTag;

        [SerializeField] private Transform RankAnchor;
        [SerializeField] private Animator _animator;

        public Image PositionNameXPBackground;

        public struct PlayerData
        {
            public int position;
            public string name;
            public int xp;
            public int trophies;
            public int coins;

            public int rank;

            public int flags, saves, kos;
            public Color color;

            /// <summary>
            /// Passed to SocialRewardsManager.GetRewardPercentage to get the friend bonus
            /// percentage shown on the card.
            /// </summary>
            public int gangMembers;
        }

        /// <summary>
        /// Each value switches on one mark in AddMark: Flags switches on WinsMark, Saves switches
        /// on KillsMark and KOs switches on DeathsMark.
        /// </summary>
        public enum Mark
        {
            Flags,
            Saves,
            KOs
        }

        public enum Tag
        {
            MVP, LVP
        }

        public static CtfEndGamePlayerScoreController Create(PlayerData playerData, AppController appController) {
            GameObject go = Instantiate(Resources.Load("CtfEndScreenPlayerScore")) as GameObject;
            CtfEndGamePlayerScoreController controller = go.GetComponent<CtfEndGamePlayerScoreController>();
            // Init is private, so Create is the way to get a filled card.
            controller.Init(playerData, appController);

            return controller;
        }

        public void Show()
        {
            _animator.SetTrigger("Show");
        }

        private void Init(PlayerData playerData, AppController appController)
        {
            SocialRewardsManager socialRewardsManager = appController.SocialRewardsManager;

            WinsText.text = playerData.flags.ToString();
            KillsText.text = playerData.saves.ToString();
            DeathsText.text = playerData.kos.ToString();
            var friendPercentageBonus = socialRewardsManager.GetRewardPercentage(playerData.gangMembers);
            // The key suffix follows the sign and the number fills the format's {0} slot. For
            // example, trophies 12 uses FINALSCORE_TROPHIES_ADD with 12, trophies -5 uses
            // FINALSCORE_TROPHIES_SUB with 5, and 0 counts as ADD.
            TrophiesText.text = string.Format(appController.LocalizationManager.getLocalizedText("FINALSCORE_TROPHIES_" + (playerData.trophies >= 0 ? "ADD" : "SUB")), Mathf.Abs(playerData.trophies));
            CoinsText.text = playerData.coins.ToString();

            NameText.text = playerData.name;

            WinsMark.color = playerData.color;
            KillsMark.color = playerData.color;
            DeathsMark.color = playerData.color;

            WinsText.color = playerData.color;
            KillsText.color = playerData.color;
            DeathsText.color = playerData.color;

            // Marks start hidden so that only those later switched on by AddMark appear.
            WinsMark.gameObject.SetActive(false);
            KillsMark.gameObject.SetActive(false);
            DeathsMark.gameObject.SetActive(false);

            // Example: a percentage of 10 shows "+10% " followed by the localized FRIEND_BONUS
            // text. A percentage of zero hides the bonus object.
            if (friendPercentageBonus != 0)
            {
                FriendBonus.SetActive(true);
                FriendsPercentageValueText.text = "+" + friendPercentageBonus + "% " + appController.LocalizationManager.getLocalizedText("FRIEND_BONUS");
            }
            else
            {
                FriendBonus.SetActive(false);
            }

            BadgeHelper.InstantiateBadgeFor(playerData.rank, RankAnchor);
        }

        public void AddMark(Mark statMark)
        {
            switch (statMark)
            {
                case Mark.Flags:
                    WinsMark.gameObject.SetActive(true);
                    break;
                case Mark.Saves:
                    KillsMark.gameObject.SetActive(true);
                    break;
                case Mark.KOs:
                    DeathsMark.gameObject.SetActive(true);
                    break;
                // Values outside the three enum members leave every mark as it was.
                default:
                    return;
            }
        }
    }
}
