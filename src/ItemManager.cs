using System.Linq;
using UnityEngine;

public class ItemManager : MonoBehaviour
{
    public static ItemManager Link;

    // Rounds take items in this order, so the LoudSpeaker comes with round 3 and Smoke with round 4.
    public enum eItemList { Book, Teddy_Bear, Cup, Clock, LoudSpeaker, Smoke, Flower_Pot, Shoe, Lamp }

    // One item a value, ordered like eItemList.
    public Item[] Items;

    private void Awake()
    {
        Link = this;
    }

    public void HideAllItems()
    {
        foreach (Item item in Items)
        {
            item.Hide();
        }
    }

    public void SpawnRoundItems(int round)
    {
        foreach (eItemList type in LevelManager.Link.GetRoundItems(round, false))
        {
            Items[(int)type].Spawn();
        }
    }

    public int GetCountReleasedItem()
    {
        return Items.Count(item => item.IsRelease());
    }
}
