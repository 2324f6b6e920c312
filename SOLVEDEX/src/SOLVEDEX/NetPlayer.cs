/*
 * Holds what the session knows about one participant: identity, progression, loadout and character
 * props. Defaults of -1 for rank and level mark values not yet filled in.
 */
using System.Collections.Generic;

namespace SOLVEDEX
{
    public class NetPlayer
    {
        public string nickname;

        public string grimesUid;

        public string quoteId;

        public bool flexibleJump;

        public int id;

        public int baseTime;

        public int tier = 1;

        public int rank = -1;

        public int level = -1;

        public List<string> startingPowerups = new List<string>();

        public string characterUid;

        public string avatar;

        public int consecutiveWins;

        public int gangMembersCount;

        /// <summary>
        /// Set by NetLogic when the player leaves after the match has started.
        /// </summary>
        public bool disconnected;

        public bool isCharacterRetired;

        public CharacterInGameProps characterProps = new CharacterInGameProps();

        public string skinOverride;
    }
}
