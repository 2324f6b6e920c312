/*
 * Maps each NetRegion to a menu label and to the short token used to pick a Photon region, and
 * maps tokens back to regions.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

namespace SOLVEDEX
{
    public static class NetRegionHelper
    {
        /// <summary>
        /// Lists the selectable regions by token, in display order.
        /// </summary>
        public static List<string> EnabledRegions = new List<string>
        {
            NetRegion.USW.GetToken(),
            NetRegion.USE.GetToken(),
            NetRegion.SA.GetToken(),
            NetRegion.EU.GetToken(),
            NetRegion.CAE.GetToken(),
            NetRegion.ASIA.GetToken(),
            NetRegion.JAPAN.GetToken(),
            NetRegion.CHINA_MAINLAND.GetToken(),
        };

        private static MonoBehaviour coroutineService;

        /// <summary>
        /// Unlisted values return "Invalid" rather than throwing, unlike the token lookups below.
        /// </summary>
        public static string GetMenuName(this NetRegion region)
        {
            switch (region)
            {
                case NetRegion.USW:
                    return "USA, West";
                case NetRegion.USE:
                    return "USA, East";
                case NetRegion.SA:
                    return "South America";
                case NetRegion.EU:
                    return "Europe";
                case NetRegion.CAE:
                    return "Canada, East";
                case NetRegion.ASIA:
                    return "Asia";
                case NetRegion.JAPAN:
                    return "Japan";
                case NetRegion.CHINA_MAINLAND:
                    return "China, Mainland";
                default:
                    return "Invalid";
            }
        }

        /// <summary>
        /// The token is the region string passed to ConnectToRegionMaster. Note that USE maps to
        /// "us", not a "use" token. Any other value throws.
        /// </summary>
        public static string GetToken(this NetRegion region)
        {
            switch (region)
            {
                case NetRegion.ASIA:
                    return "asia";
                case NetRegion.CAE:
                    return "cae";
                case NetRegion.EU:
                    return "eu";
                case NetRegion.JAPAN:
                    return "jp";
                case NetRegion.USE:
                    return "us";
                case NetRegion.USW:
                    return "usw";
                case NetRegion.SA:
                    return "sa";
                case NetRegion.CHINA_MAINLAND:
                    return "cn";
                default:
                    throw new Exception("Can't get token for invalid region of value: " + (int)region);
            }
        }

        /// <summary>
        /// Inverse of GetToken for the eight known tokens; matching is exact and case-sensitive,
        /// and anything else throws.
        /// </summary>
        public static NetRegion GetNetRegion(this string region)
        {
            switch (region)
            {
                case "asia":
                    return NetRegion.ASIA;
                case "cae":
                    return NetRegion.CAE;
                case "eu":
                    return NetRegion.EU;
                case "jp":
                    return NetRegion.JAPAN;
                case "us":
                    return NetRegion.USE;
                case "usw":
                    return NetRegion.USW;
                case "sa":
                    return NetRegion.SA;
                case "cn":
                    return NetRegion.CHINA_MAINLAND;
                default:
                    throw new Exception("Can't get token for invalid region of value: " + region);
            }
        }
    }
}
