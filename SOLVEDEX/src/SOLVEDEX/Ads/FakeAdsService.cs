/*
 * Stores the ads manager and app controller given at initialization and passes them to every
 * placement it creates.
 */
using SOLVEDEX.Ads;
using MinoVo;
using MinoVo.Core;
using MinoVo.Core.Ads;
using DG.Tweening;
using PBConfig;
using PBGame;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX.Ads
{
    public class FakeAdsService : IAdsService
    {
        #region Implementation of IAdsService

        private IAdsManager _adsManager;
        private AppController _app;

        /// <summary>
        /// Call this before CreatePlacement, or placements get null for both fields.
        /// </summary>
        public void Initialize(IAdsManager adsManager, AppController app)
        {
            _adsManager = adsManager;
            _app = app;
        }

        /// <summary>
        /// Builds a new placement on each call, even for a repeated name.
        /// </summary>
        public IAdsPlacement CreatePlacement(string name, string currency)
        {
            return new FakePlacement(name, currency, _adsManager, _app);
        }

        #endregion
    }
}
