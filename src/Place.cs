/*
 * A scene spot whose sprite follows a status index and which has a working flag. From round 4,
 * windows start on the second sprite and are not working.
 */
using UnityEngine;
using UnityEngine.UI;

public class Place : MonoBehaviour
{
    public PlaceManager.ePlaceType PlaceType;

    private SpriteRenderer spriteRenderer;
    public Sprite[] sprStatus;
    public Vector3 Position;

    private int statusID = 0;
    private bool isWork = true;

    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    private void Start()
    {
        Reset();
    }

    public void StartNewGame()
    {
        if (LevelManager.Link.GetActualRound() >= 4 && PlaceType == PlaceManager.ePlaceType.Window)
        {
            spriteRenderer.sprite = sprStatus[1];
            isWork = false;
        }
    }

    public void Reset()
    {
        statusID = 0;
        spriteRenderer.sprite = sprStatus[0];
    }

    /// <summary>
    /// Passing -1 advances the index by one. The index can grow past the last sprite, but the
    /// sprite only changes while the index is in range; with three sprites, index 3 keeps sprite 2.
    /// </summary>
    public void ChangeStatus(int status = -1)
    {
        if (status != -1)
            statusID = status;
        else
            statusID++;

        if (sprStatus.Length > statusID)
            spriteRenderer.sprite = sprStatus[statusID];
    }

    public bool IsWork()
    {
        return isWork;
    }

    public void SetWork(bool status)
    {
        isWork = status;
    }
}
