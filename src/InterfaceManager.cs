using Menu;
using UnityEngine;

// Holds the five screens; the game starts here, with the main menu.
public class InterfaceManager : MonoBehaviour
{
    public static InterfaceManager Link;

    public MainMenu MainMenu;
    public NewRound NewRound;
    public GameInterface GameInterface;
    public GameOver GameOver;
    public FinalScreen FinalScreen;

    private void Awake()
    {
        Link = this;
    }

    private void Start()
    {
        foreach (IMenu menu in new IMenu[] { MainMenu, NewRound, GameInterface, GameOver, FinalScreen })
        {
            menu.Hide();
        }

        MainMenu.Show();
    }
}
