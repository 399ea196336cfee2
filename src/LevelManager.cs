using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Seven rounds: round N holds the first N + 2 items of eItemList, one more than the round before.
public class LevelManager : MonoBehaviour
{
    public static LevelManager Link;

    private void Awake()
    {
        Link = this;
    }

    public int GetActualRound()
    {
        return PlayerPrefs.GetInt("RoundID", 1);
    }

    public void ResetRoundID()
    {
        PlayerPrefs.SetInt("RoundID", 1);
    }

    public void NextLevel()
    {
        PlayerPrefs.SetInt("RoundID", GetActualRound() + 1);
    }

    // onlyNew gives just the items that the round adds: all three in round 1.
    public List<ItemManager.eItemList> GetRoundItems(int round, bool onlyNew)
    {
        int first = onlyNew && round > 1 ? round + 1 : 0;
        return Enumerable.Range(first, GetCountRoundItems(round) - first).Select(n => (ItemManager.eItemList)n).ToList();
    }

    public int GetCountRoundItems(int round)
    {
        return round + 2;
    }
}
