using System.Collections.Generic;
using PBConfig;

namespace SOLVEDEX
{
    /// <summary>
    /// キャラCXPの進行状況
    /// </summary>
    public class CharacterCxpProgressInfo
    {
        public CharacterCxpProgressInfo()
        {
        }

        /// <summary>
        /// 現在のレベルCXP進行状況
        /// </summary>
        /// <value>The current level cxp progress string.</value>
        public string CurrentLevelCxpProgressString { get; set; }

        /// <summary>
        /// 現在のレベルにおけるCXP進行率（正規化）
        /// </summary>
        public float CurrentLevelCxpProgressNorm { get; set; }

        /// <summary>
        /// 1つ前のレベルにおけるCXP進行率（正規化）
        /// </summary>
        public float PreviousLevelCxpProgressNorm { get; set; }

        /// <summary>
        /// 現在のレベルにおいてレベルアップしたかどうか
        /// </summary>
        /// <value><c>true</c> if this instance previously leveled up; otherwise, <c>false</c>.</value>
        public bool PreviouslyLeveledUp { get; set; }
    }

    /// <summary>
    /// 特殊技能的解锁信息
    /// </summary>
    public class SpecialAbilityInfo
    {
        public SpecialAbilityInfo() { }

        /// <summary>
        /// 技能的装备配置
        /// </summary>
        public PBConfig.EquipmentItemConfig AbilityItemConfg { get; set; }

        /// <summary>
        /// 解锁所需等级
        /// </summary>
        public int LevelToUnlock { get; set; }

        /// <summary>
        /// 技能是否仍被锁定
        /// </summary>
        public bool IsLocked { get; set; }
    }

    /// <summary>
    /// キャラ属性レベルの進行状況
    /// </summary>
    public class CharacterAttributeProgressInfo
    {
        public CharacterAttributeProgressInfo()
        {
        }

        /// <summary>
        /// キャラ属性レベル
        /// </summary>
        public int CurrentAttributeLevel { get; set; }

        /// <summary>
        /// キャラ属性の最大レベル
        /// </summary>
        public int AttributeMaxLevel { get; set; }

        /// <summary>
        /// アップグレード：価格
        /// </summary>
        /// <value>The upgrade price.</value>
        public Price UpgradePrice { get; set; }

        /// <summary>
        /// 即時アップグレード：価格
        /// </summary>
        /// <value>The instant upgrade price.</value>
        public Price InstantUpgradePrice { get; set; }

        /// <summary>
        /// アップグレード終了を一瞬で行う価格
        /// </summary>
        /// <value>The start instant finish price.</value>
        public Price StartInstantFinishPrce { get; set; }

        /// <summary>
        /// アップグレードまでの時間
        /// </summary>
        public double UpgradeTime { get; set; }

        /// <summary>
        /// 最高レベルか否か
        /// </summary>
        public bool IsMaxLevel
        {
            get
            {
                return CurrentAttributeLevel >= AttributeMaxLevel;
            }
        }

        /// <summary>
        /// 終了を一瞬で行う値段を取得
        /// </summary>
        /// <returns>補間された値段.</returns>
        /// <param name="progressValue">アップグレードの進捗状況を表す正規化された値</param>
        public Price GetInterporatedInstantFinishPrice(float progressValue)
        {
            // 最初の優先度のが高い通貨を取得
            var currencyKey = StartInstantFinishPrce.GetHighestPriorityCurrencyType().ToKeyString();

            var maxCurrencyAmount = StartInstantFinishPrce.Currencies[currencyKey];

            var interporatedCurrencyAmount = (long)UnityEngine.Mathf.Ceil((1f - progressValue) * maxCurrencyAmount);

            return new Price
                {
                    Currencies = new Dictionary<string, long>
                        {
                            { currencyKey, interporatedCurrencyAmount }
                        }
                };
        }
    }
}
