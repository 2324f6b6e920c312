using System.Collections.Generic;
using System.Linq;

namespace SOLVEDEX
{
    // The NetHelper members that read the app's state (kept apart so the simulation builds without the app).
    public static partial class NetHelper
    {
        private static readonly NameGen BotNames = new NameGen();

        public static NetPlayer ToOfflineLocalNetPlayer(AppController appController)
        {
            var profile = appController.AccountManager.JKOProfile;
            var character = appController.CharactersManager.ActiveCharacter;
            return new NetPlayer
            {
                id = 0,
                nickname = appController.AccountManager.LocalUser.FirstName,
                grimesUid = appController.AccountManager.LocalUser.Uid,
                characterUid = character.Uid,
                skinOverride = character.OverridedSkin,
                tier = character.TierNumber,
                isCharacterRetired = character.IsRetired,
                characterProps = character.GetInGameProps(),
                avatar = profile.avatar,
                rank = profile.rank,
                quoteId = profile.quoteId,
                consecutiveWins = profile.consecutiveWins,
                flexibleJump = appController.UserSettings.FlexibleJump
            };
        }

        // Bots of the player's rank with characters from the config.
        public static List<NetPlayer> GenerateOfflineBotNetPlayers(AppController appController, int count)
        {
            var characters = appController.Config.Get<PBConfig.CharacterConfig>().Keys.Cast<string>().ToList();
            var rank = appController.AccountManager.JKOProfile.rank;
            var bots = new List<NetPlayer>();
            for (var i = 0; i < count; i++)
            {
                var bot = DefaultBotNetPlayer(i + 1);
                bot.nickname = BotNames.GetName();
                bot.rank = rank;
                bot.characterUid = characters.Count > 0 ? characters[UnityEngine.Random.Range(0, characters.Count)] : null;
                bots.Add(bot);
            }
            return bots;
        }
    }
}
