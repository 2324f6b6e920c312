/*
 * A single floating award label. Init gives the text and its mask text the same localized id.
 * Update accumulates scaled time since creation, which BattleAwardsHUDController compares with its
 * auto-destroy time to remove the label. The RectTransform is cached in Awake for positioning on
 * each render.
 */
using SOLVEDEX;
using UnityEngine;

namespace SOLVEDEX
{
    public class HUDBattleAward : MonoBehaviour
    {
        [SerializeField]
        private LocalizedTextPro _awardText;

        [SerializeField]
        private LocalizedTextPro _awardMaskText;

        private RectTransform _rectTransform;

        public float TimeOfExistance { get; private set; }

        public RectTransform RectTransform
        {
            get { return _rectTransform;}
        }

        private void Awake()
        {
            _rectTransform = GetComponent<RectTransform>();
        }

        private void Update()
        {
            TimeOfExistance += Time.deltaTime;
        }

        public void Init(PBConfig.BattleAwardsConfig battleAwardConfig)
        {
            _awardText.SetTextId(battleAwardConfig.LocalizedDisplayName);
            _awardMaskText.SetTextId(battleAwardConfig.LocalizedDisplayName);
        }
    }
}
