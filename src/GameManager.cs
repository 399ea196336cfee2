/*
 * Counts a round's time down. ChangeGameStatus(Game) refills GameTimer from RoundTime. Each Update
 * in the Game state takes off the frame time, and at zero or below it hides the game screen and
 * shows Game Over. In the Menu state Update does nothing.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Link;

    public enum eGameStatus { Menu, Game }

    // Seconds a round lasts.
    public float RoundTime = 30;
    public float GameTimer;

    private eGameStatus _gameStatus = eGameStatus.Menu;

    private void Awake()
    {
        Link = this;
    }

    private void Update()
    {
        if (_gameStatus != eGameStatus.Game)
            return;

        GameTimer -= Time.deltaTime;

        // Time is up: the round is lost.
        if (GameTimer <= 0)
        {
            InterfaceManager.Link.GameInterface.Hide();
            InterfaceManager.Link.GameOver.Show();
        }
    }

    public void ChangeGameStatus(eGameStatus status)
    {
        _gameStatus = status;

        if (status == eGameStatus.Game)
        {
            GameTimer = RoundTime;
        }
    }

    public eGameStatus GetGameStatus()
    {
        return _gameStatus;
    }
}
