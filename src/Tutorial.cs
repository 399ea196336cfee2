using UnityEngine;

// The tutorial hint, shown on round 1 only.
public class Tutorial : MonoBehaviour
{
    public static Tutorial Link;

    private void Awake()
    {
        Link = this;
    }

    public void Show()
    {
        gameObject.SetActive(LevelManager.Link.GetActualRound() == 1);
    }
}
