using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using PhotonPlayer = ExitGames.Client.Photon.LoadBalancing.Player;

namespace SOLVEDEX
{
    // Builds the NetPlayer (who plays and with what) for the local player, bots and room members.
    public static partial class NetHelper
    {
        public static NetPlayer DefaultBotNetPlayer(int id)
        {
            return new NetPlayer
            {
                id = id,
                nickname = "Bot " + id,
                characterUid = CharacterKeyConstants.DefaultCharacterUid
            };
        }

        // Reads the custom properties PlayerPropertiesBuilder sets.
        public static NetPlayer ToNetPlayer(PhotonPlayer photonPlayer)
        {
            var p = photonPlayer.CustomProperties;
            var netPlayer = new NetPlayer
            {
                id = photonPlayer.ID,
                nickname = photonPlayer.NickName,
                characterUid = p["s"] as string,
                skinOverride = p["so"] as string,
                avatar = p["av"] as string,
                isCharacterRetired = p["isr"] is bool retired && retired,
                tier = p["t"] is int tier ? tier : 1,
                rank = p["r"] is int rank ? rank : -1,
                level = p["l"] is int level ? level : -1,
                grimesUid = p["c"] as string,
                consecutiveWins = p["cw"] is int wins ? wins : 0,
                quoteId = p["q"] as string,
                gangMembersCount = p["ga"] is int gang ? gang : 0,
                flexibleJump = p["fj"] is bool flexible && flexible
            };
            for (var i = 0; p.ContainsKey("pup" + i); i++)
            {
                netPlayer.startingPowerups.Add(p["pup" + i] as string);
            }
            if (p["cprop"] is string props)
            {
                netPlayer.characterProps = JsonConvert.DeserializeObject<CharacterInGameProps>(props);
            }
            return netPlayer;
        }
    }
}
