/*
 * Popup content for a streak bonus. Init uses the reward config's Uid followed by "_name" as the
 * localization key for the category label, and passes the same change info to the streak line
 * widget.
 */
using UnityEngine;
namespace SOLVEDEX
{
    public class StreakBonusPopupContentController : GenericPopupContentController
    {
        [SerializeField] private LocalizedTextPro _streakCategoryText;
        [SerializeField] private StreakLineWidgetController _streakLineWidgetController;
        
        public static StreakBonusPopupContentController Create()
        {
            var gm = Instantiate(Resources.Load<GameObject>("StreakBonusPopupContent_P"));
            return gm.GetComponent<StreakBonusPopupContentController>();
        }

        public void Init(BaseStreakChangeInfo streakChangeInfo)
        {
            _streakCategoryText.SetTextId($"{streakChangeInfo.StreakRewardConfig.Uid}_name");
            _streakLineWidgetController.Init(streakChangeInfo);
        }
    }
}
