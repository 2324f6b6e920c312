namespace SOLVEDEX
{
    using System.Collections;
    using TMPro;
    using UnityEngine;

    /// <summary>
    /// Main menu bar of the player's rank: rank name, trophies and progress to the next rank.
    /// Trophies won or lost since the bar was last shown are counted in by PlayCollectTrophiesAnimation.
    /// </summary>
    public class RankProgressBarController : MonoBehaviour
    {
        private const float AnimationTime = 1f;

        // Trophies the bar showed last time (-1: never shown), so a match's trophies can be counted in.
        private static int _shownTrophies = -1;

        [SerializeField]
        private ProgressBar _progressBar;
        [SerializeField]
        private TextMeshProUGUI _rankText;
        [SerializeField]
        private TextMeshProUGUI _trophiesText;

        private AppController _appController;
        private int _trophies;

        public void Init(AppController appController)
        {
            _appController = appController;
            var profile = appController.AccountManager.JKOProfile;
            _trophies = profile.trophies;
            if (_shownTrophies < 0)
                _shownTrophies = _trophies;

            _rankText.text = appController.RankManager.GetLocalizedRankText(profile.rank);
            Show(_shownTrophies);
        }

        public void PlayCollectTrophiesAnimation()
        {
            if (_appController == null)
                return;

            StopAllCoroutines();
            if (_shownTrophies == _trophies)
            {
                Show(_trophies);
                return;
            }

            StartCoroutine(CountTrophies(_shownTrophies, _trophies));
        }

        private IEnumerator CountTrophies(int from, int to)
        {
            for (float time = 0; time < AnimationTime; time += Time.deltaTime)
            {
                Show(Mathf.RoundToInt(Mathf.Lerp(from, to, time / AnimationTime)));
                yield return null;
            }

            Show(to);
        }

        private void Show(int trophies)
        {
            _shownTrophies = trophies;
            _trophiesText.text = trophies.ToString();
            _progressBar.Percent = _appController.RankManager.GetTrophiesPercent(trophies);
        }
    }
}
