/*
 * Holds the scene's places and passes a reset or a new-game start on to each one in order; other
 * scripts reach it through Link, set in Awake.
 */
using UnityEngine;

public class PlaceManager : MonoBehaviour
{
    public static PlaceManager Link;

    public enum ePlaceType { Window, Door }

    public Place[] Places;

    private void Awake()
    {
        Link = this;
    }

    public void ResetSprites()
    {
        foreach (Place place in Places)
        {
            place.Reset();
        }
    }

    public void StartNewGame()
    {
        foreach (Place place in Places)
        {
            place.StartNewGame();
        }
    }
}
