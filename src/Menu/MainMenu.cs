/*
 * Main menu that sets menu status, plays menu music and leads to the new-round screen through Play
 * or New Game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Menu
{
    public class MainMenu : MonoBehaviour,IMenu
    {
        public GameObject btnContinue;

        public void Show()
        {
            gameObject.SetActive(true);
            
            GameManager.Link.ChangeGameStatus(GameManager.eGameStatus.Menu);

            // Continue is offered only for rounds 2 through 7, so it is hidden at round 1 and
            // after the final round.
            if (LevelManager.Link.GetActualRound() > 1 && LevelManager.Link.GetActualRound() < 8)
            {
                
                btnContinue.SetActive(true);
            }
            else
            {
                btnContinue.SetActive(false);
                
            }
            
            AudioManager.Link.PlayMenuMusic();
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void ClickOnPlay()
        {
           InterfaceManager.Link.NewRound.Show();
            Hide();

        }

        public void ClickOnNewGame()
        {
            // The round is reset before the new-round screen opens, so that screen sees the reset
            // round.
            LevelManager.Link.ResetRoundID();
            ClickOnPlay();
        }
    }
}
