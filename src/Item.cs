/*
 * A collectable game item that caches its starting position and sorting order in Awake so they can
 * be restored later, and turns its own game object on and off through Spawn and Hide. Release
 * applies an effect that depends on the item type, marks the item as released, then refreshes the
 * game interface, checks whether the round is finished and plays a sound. Awake must run before
 * ResetPosition or ResetSortingLayer, since both read the cached values.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    public ItemManager.eItemList Type;
    
    //spawn
    private Vector3 _spawnPosition;
    private int _spawnLayer;
    
    //sprites
    public SpriteRenderer spriteRenderer;
    public Sprite[] DifferentSprites;
    
    private bool isRelease;
    
    private Transform _transform;

    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        _spawnLayer = spriteRenderer.sortingOrder;
        _spawnPosition = transform.position;
        _transform = this.transform;
    }

    public void Spawn()
    {
        gameObject.SetActive(true);

        isRelease = false;

        // Going back to the first sprite lets a loudspeaker that showed its released sprite look
        // unreleased again when reused.
        if (DifferentSprites.Length > 0)
        {
            spriteRenderer.sprite = DifferentSprites[0];
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Release()
    {
        // A loudspeaker stays visible with its second sprite, so it needs at least two entries in
        // DifferentSprites.
        if (Type == ItemManager.eItemList.LoudSpeaker)
        {
            spriteRenderer.sprite = DifferentSprites[1];
            AudioManager.Link.StopMusic();
        }
        else if(Type == ItemManager.eItemList.Smoke)
        {
            // Smoke turns on place index 4 and sets its status to 0 before hiding.
            PlaceManager.Link.Places[4].SetWork(true);
            PlaceManager.Link.Places[4].ChangeStatus(0);
            
            Hide();
        }
        else
        {
            Hide();
        }
        
        isRelease = true;
        
        InterfaceManager.Link.GameInterface.UpdateInterface();
        
        // CheckFinishGame runs after the counter refresh because it may hide this interface and
        // move to the next screen.
        InterfaceManager.Link.GameInterface.CheckFinishGame();
        
        AudioManager.Link.PlayCorrect();
    }

    public bool IsRelease()
    {
        return isRelease;
    }

    public void ResetSortingLayer()
    {
        GetComponent<SpriteRenderer>().sortingOrder = _spawnLayer;
    }

    public void ResetPosition()
    {
        _transform.position = _spawnPosition;
    }

    public void SetPosition(Vector3 pos)
    {
        _transform.position = pos;
    }
}
