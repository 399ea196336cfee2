/*
 * Game-over screen that sets menu status, plays the lose sound and shows an interstitial ad every
 * few losses, with that period taken from remote settings.
 */
using UnityEngine;

namespace Menu
{
    public class GameOver : MonoBehaviour,IMenu
    {
        private int _adsFreq = 3;
        private void Start()
        {
            HandleRemoteUpdate();
            RemoteSettings.Updated += HandleRemoteUpdate;
        }
        
        void HandleRemoteUpdate()
        {
            // The current value is the fallback, so the default of 3 stays when the key is
            // missing.
            _adsFreq = RemoteSettings.GetInt("AdsFreq", _adsFreq);
        }
        
        public void Show()
        {
            gameObject.SetActive(true);
            GameManager.Link.ChangeGameStatus(GameManager.eGameStatus.Menu);

            if (PlayerPrefs.GetInt("ShowAdsCnt") <= 0)
            {
                AdsManager.Instance.ShowInterstitial();
                PlayerPrefs.SetInt("ShowAdsCnt", _adsFreq);
            }

            // With _adsFreq 3, a counter starting at 0 shows an ad, becomes 2, then 1, then 0, so
            // ads appear on losses 1, 4, 7 and so on.
            PlayerPrefs.SetInt("ShowAdsCnt",PlayerPrefs.GetInt("ShowAdsCnt")-1);

            AudioManager.Link.PlayLoose();
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void ClickOnTryAgain()
        {
            Hide();
            InterfaceManager.Link.GameInterface.Show();
        }
    }
}
