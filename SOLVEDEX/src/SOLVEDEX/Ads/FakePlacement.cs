using MinoVo.Core;
using MinoVo.Core.Ads;
using RSG;
using UnityEngine;
using Debug = UnityEngine.Debug;
using WWW = UnityEngine.WWW;

namespace SOLVEDEX.Ads
{
    public class FakePlacement: IAdsPlacement, IAdsListener
    {
        private readonly IAdsManager _adsManager;
        private readonly IAdsListener _adsListener;
        private readonly AppController _app;

        private Promise<IAdsRequestResult> _asyncInProgress;
        private AnalyticsInfo _analyticsInfo;
        public FakePlacement(string name, string currency, IAdsManager adsManager, AppController app)
        {
            _adsManager = adsManager;
            _adsListener = adsManager as IAdsListener;
            _app = app;

            Name = name;
            Currency = currency;
        }
        public string Name { get; private set; }
        public string Currency { get; private set; }

        public void Preload()
        {
        }

        public bool IsReady()
        {
            return true;
        }

        public void Show()
        {
            string serverUrl = GameSettings.ServerSettings.RPCUrl.Value + "fyber_video_reward";
            serverUrl = (serverUrl + ("?uid=" + WWW.EscapeURL(MultiDevice.GetUserId())));
            serverUrl += "&currency_name=Reward";
            serverUrl += "&currency_id=reward";
            serverUrl += ("&amount=" + "1");

            string secret_key = "SECRET_KEY_PLACEHOLDER";
            string text = (secret_key + WWW.EscapeURL(MultiDevice.GetUserId()));
            text += "1";

            System.Security.Cryptography.SHA1 sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            byte[] textToHash = System.Text.Encoding.UTF8.GetBytes(text);
            byte[] result = sha1.ComputeHash(textToHash);
            string hashString = System.BitConverter.ToString(result);
            string hashWithoutDashes = hashString.Replace("-", string.Empty);
            string sid = hashWithoutDashes.ToLower();
            serverUrl += ("&sid=" + sid);

            _app.DefaultCoroutineExecutor.StartCoroutine(ServerCall(serverUrl));
        }

        public IPromise<IAdsRequestResult> ShowAsync()
        {
            if (_asyncInProgress != null)
            {
                return _asyncInProgress;
            }
            _asyncInProgress = new Promise<IAdsRequestResult>();
            _adsManager.AddListener(this);

            var chance = new System.Random().Next(0, 10);
            if (chance > 5)
            {
                Show();
            }
            else
            {
                _app.DefaultCoroutineExecutor.StartCoroutine(WaitUntilVideoIsReady());
            }

            return _asyncInProgress;
        }

        private System.Collections.IEnumerator WaitUntilVideoIsReady()
        {
            _adsListener.OnPreLoading(this);
            int counter = 0;
            while (counter < 2)
            {
                yield return new WaitForSeconds(1.0f);
                counter++;
            }

            _adsListener.OnPreLoadingFinished(this);
            Show();
        }

        private System.Collections.IEnumerator ServerCall(string serverUrl)
        {
            var www = new WWW(serverUrl);
            {
                BaseAdsRequest result = new BaseAdsRequest(true, string.Empty);

                yield return new WaitForSeconds(0.25f);
                _adsListener.OnLoaded(this, result);
                yield return new WaitForSeconds(0.25f);
                _adsListener.OnStarted(this);
                yield return new WaitForSeconds(1.0f);
                _adsListener.OnShown(this, result);
                yield return new WaitForSeconds(4.0f);

                yield return www;
                Debug.Log("Fake Ads URL Request: " + serverUrl);
            }
        }

        public void ShowIf(System.Func<bool> predicate)
        {
        }

        public void SetAnalyticsInfo(string rewardType, int rewardAmount, int videoRank)
        {
            _analyticsInfo = new AnalyticsInfo(rewardType, rewardAmount, videoRank, Name);
        }

        public AnalyticsInfo GetAnalyticsInfo()
        {
            return _analyticsInfo;
        }

        public void OnLoaded(IAdsPlacement placement, IAdsRequestResult result)
        {
        }

        public void OnStarted(IAdsPlacement placement)
        {
        }

        public void OnShown(IAdsPlacement placement, IAdsRequestResult result)
        {
            if (_asyncInProgress == null || placement != this)
            {
                return;
            }

            _adsManager.RemoveListener(this);
            _asyncInProgress.Resolve(result);
            _asyncInProgress = null;
        }

        public void OnDismissed(IAdsPlacement placement)
        {
            if (_asyncInProgress == null || placement != this)
            {
                return;
            }
            var result = new BaseAdsRequest(false, "Dismissed");
            _adsManager.RemoveListener(this);
            _asyncInProgress.Resolve(result);
            _asyncInProgress = null;
        }

        public void OnRewarded(IAdsPlacement placement, string currency, double amount)
        {
        }

        public void OnPreLoading(IAdsPlacement placement)
        {
        }

        public void OnPreLoadingFinished(IAdsPlacement placement)
        {
        }
    }
}
