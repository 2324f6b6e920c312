/*
 * Holds a player profile on top of Profile: rank, trophies, win streak, skin, quote and lifetime
 * win and loss counts, stored in a string-keyed dictionary. Serialize adds these fields to the
 * base dictionary, and Deserialize reads them back with defaults for missing keys. Negative
 * counters are raised to zero with an error log, both in the setters and after loading. The rank,
 * trophies, consecutiveWins, skin and quoteId setters call setDirty; WinsTotal and LosesTotal only
 * clamp.
 */
using MinoVo;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SOLVEDEX
{
    public class JKOProfile : Profile
    {
        #region Constants
        /// <summary>
        /// Serialize and Deserialize share these keys, so renaming one changes the stored field
        /// name in both directions.
        /// </summary>
        private const string RankKey ="rank";
        private const string TrophiesKey = "trophies";
        private const string ConsecutiveWinsKey = "consecutive_wins";
        private const string SkinKey = "skin";
        private const string QuoteKey = "quote";
        private const string TotalWinsKey = "total_wins";
        private const string TotalLosesKey = "total_loses";
        #endregion Constants

        #region Member Variables
        private string _uid;
        private int _rank;
        private int _trophies;
        private int _consecutiveWins;
        private string _skin;
        private string _quoteId;
        private int _winsTotal;
        private int _losesTotal;
        #endregion Member Variables

        #region Constructors
        public JKOProfile()
        {

        }
        #endregion Constructors

        #region Member Properties
        public string uid { get { return _uid; } }

        public int rank
        {
            get { return _rank; }
            set
            {
                // ClampTest turns a negative value such as -3 into 0 and logs it before setDirty
                // is called.
                _rank = ClampTest(value, RankKey);
                setDirty();
            }
        }

        public int trophies
        {
            get { return _trophies; }
            set
            {
                _trophies = ClampTest(value, TrophiesKey);
                setDirty();
            }
        }

        public int consecutiveWins
        {
            get { return _consecutiveWins; }
            set
            {
                _consecutiveWins = ClampTest(value, ConsecutiveWinsKey);
                setDirty();
            }
        }

        public string skin
        {
            set
            {
                _skin = value;
                setDirty();
            }

            get { return _skin; }
        }

        public string quoteId
        {
            set
            {
                _quoteId = value;
                setDirty();
            }

            get { return _quoteId; }
        }

        public int WinsTotal { 
            get
            {
                return _winsTotal;
            }
            set {
                // Clamped like the other counters, but this setter never calls setDirty.
                _winsTotal = ClampTest(value, TotalWinsKey); 
            }
        }

        public int LosesTotal
        {
            get
            {
                return _losesTotal;
            }
            set {
                _losesTotal = ClampTest(value, TotalLosesKey); 
            }
        }
        #endregion Member Properties

        #region Public Methods

        /// <summary>
        /// Starts from the base dictionary and overwrites these keys, so a base entry with the same
        /// key would be replaced.
        /// </summary>
        public override Dictionary<string, object> Serialize()
        {
            var profileData = base.Serialize();

            profileData[RankKey] = _rank;
            profileData[TrophiesKey] = _trophies;
            profileData[ConsecutiveWinsKey] = _consecutiveWins;
            profileData[SkinKey] = _skin;
            profileData[QuoteKey] = _quoteId;
            profileData[TotalWinsKey] = _winsTotal;
            profileData[TotalLosesKey] = _losesTotal;

            return profileData;
        }

        public override void Deserialize(Dictionary<string, object> profileData)
        {
            base.Deserialize(profileData);

            // A missing uid becomes an empty string; it is logged as an error, but loading goes
            // on.
            _uid = Convert.ToString(profileData.Get("uid", string.Empty));

            if (String.IsNullOrEmpty(_uid))
            {
                Debug.LogError("Invalid or no UID for player");
            }

            _rank = Convert.ToInt32(profileData.Get(RankKey, 0));
            _trophies = Convert.ToInt32(profileData.Get(TrophiesKey, 0));
            _consecutiveWins = Convert.ToInt32(profileData.Get(ConsecutiveWinsKey, 0));

            // If the key is absent, the skin falls back to the default character uid.
            _skin = Convert.ToString(profileData.Get(SkinKey, CharacterKeyConstants.DefaultCharacterUid));

            _quoteId = Convert.ToString(profileData.Get(QuoteKey, "INTRO_DEFAULT_QUOTE"));

            // Get's default only covers an absent key; a stored null or empty value still needs
            // this check, since Convert.ToString of null gives an empty string.
            if (String.IsNullOrEmpty(_quoteId))
                _quoteId = "INTRO_DEFAULT_QUOTE";

            _winsTotal = Convert.ToInt32(profileData.Get(TotalWinsKey, 0));
            _losesTotal = Convert.ToInt32(profileData.Get(TotalLosesKey, 0));

            // The fields above were assigned directly, bypassing the setters, so clamping happens
            // here. For example, stored trophies of -5 become 0 with one error log.
            ClampTestNumbers();
        }
        #endregion Public Methods

        #region Private Methods

        private void ClampTestNumbers() 
        {
            _rank = ClampTest(_rank, RankKey);
            _trophies = ClampTest(_trophies, TrophiesKey);
            _consecutiveWins = ClampTest(_consecutiveWins, ConsecutiveWinsKey);
            _winsTotal = ClampTest(_winsTotal, TotalWinsKey);
            _losesTotal = ClampTest(_losesTotal, TotalLosesKey);
        }

        /// <summary>
        /// Only a lower bound is enforced and positive values pass unchanged; name is used only in
        /// the log message.
        /// </summary>
        private int ClampTest(int value, string name)
        {
            if (value < 0)
            {
                value = 0;
                Debug.LogErrorFormat("{0} is negative in the profile!!!", name);
            }

            return value;
        }
        #endregion Private Methods
    }

}
