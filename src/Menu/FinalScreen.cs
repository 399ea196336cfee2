/*
 * End-of-game screen that switches to menu status when shown, and lets the player pick a star
 * rating before it opens this app's store page.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Menu
{
    public class FinalScreen : MonoBehaviour,IMenu
    {
        public Sprite sprStarOff;
        public Sprite sprStarOn;
        
        public Image[] imgStars;

        public void Hide()
        {
            gameObject.SetActive(false);
           
        }

        public void Show()
        {
            gameObject.SetActive(true);
            GameManager.Link.ChangeGameStatus(GameManager.eGameStatus.Menu);
        }

        public void ClickOnStar(int starID)
        {
            // Stars up to and including starID light up: with starID 2 and five images, indices 0
            // to 2 get sprStarOn and 3 to 4 get sprStarOff.
            for (int i = 0; i < imgStars.Length; i++)
            {
                if (i <= starID)
                {
                   imgStars[i].sprite = sprStarOn;
                }
                else
                {
                    imgStars[i].sprite = sprStarOff;
                }
            }

            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        }
    }
}
