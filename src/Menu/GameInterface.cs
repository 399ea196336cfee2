/*
 * In-game interface that starts a round on Show and keeps the timer and released-item counter up
 * to date. Show sets game status, hides every item, spawns the current round's items, resets the
 * places and starts the tutorial, adding the loudspeaker sound from round 3 on. Items call
 * UpdateInterface and CheckFinishGame after each release. Once every round item is released, the
 * level advances and the next-round screen opens, or the final screen after round 7.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Menu
{
    public class GameInterface : MonoBehaviour,IMenu
    {
        public Text txtTimer;
        public Text txtThings;

        public void Show()
        {
            gameObject.SetActive(true);
            
            GameManager.Link.ChangeGameStatus(GameManager.eGameStatus.Game);
            ItemManager.Link.HideAllItems();
            ItemManager.Link.SpawnRoundItems(LevelManager.Link.GetActualRound());
            PlaceManager.Link.ResetSprites();
            PlaceManager.Link.StartNewGame();

            
            Tutorial.Link.Show();
            
            UpdateThingsText();
            AudioManager.Link.StopMusic();
            if (LevelManager.Link.GetActualRound() >= 3)
            {
                AudioManager.Link.PlayLoudSpeaker();
            }
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }


        private void Update()
        {
            int t = Mathf.CeilToInt(GameManager.Link.GameTimer);
            // Rounding up shows 0.2 seconds left as 00:01, and values under 10 get a leading zero,
            // so 7 becomes 00:07.
            txtTimer.text = "00:" + (t >= 10? t.ToString():"0"+t);
        }

        public void UpdateInterface()
        {
            UpdateThingsText();
        }


        private void UpdateThingsText()
        {

            txtThings.text = ItemManager.Link.GetCountReleasedItem() + "/" +LevelManager.Link.GetCountRoundItems(LevelManager.Link.GetActualRound())+"\n<size=70>Things</size>";
        }

        public void CheckFinishGame()
        {
             if(ItemManager.Link.GetCountReleasedItem() == LevelManager.Link.GetCountRoundItems(LevelManager.Link.GetActualRound()))
             {
                 if (LevelManager.Link.GetActualRound() >= 7)
                 {
                     Hide();
                     LevelManager.Link.NextLevel();
                     InterfaceManager.Link.FinalScreen.Show();
                 }
                 else
                 {
                     Hide();
                     LevelManager.Link.NextLevel();
                     InterfaceManager.Link.NewRound.Show();
                 }
                 AudioManager.Link.PlayWin();
             }
        }

    }
}
