using UnityEngine;

// Drags an item with the pointer while the game runs; one let go on a working place is released.
public class InputManager : MonoBehaviour
{
    // How near the pointer must be to an item to pick it up, and to a place to drop it there.
    public float Radius = 1f;

    private Item _item;

    private void Update()
    {
        if (GameManager.Link.GetGameStatus() != GameManager.eGameStatus.Game)
            return;

        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        if (Input.GetMouseButtonDown(0))
        {
            // The nearest shown item that is not yet released.
            _item = null;
            float nearest = Radius;
            foreach (Item item in ItemManager.Link.Items)
            {
                float distance = Vector3.Distance(item.transform.position, pos);
                if (item.gameObject.activeSelf && !item.IsRelease() && distance <= nearest)
                {
                    _item = item;
                    nearest = distance;
                }
            }

            // Lifted above the other items.
            if (_item != null)
                _item.spriteRenderer.sortingOrder = 100;
        }
        else if (_item != null && Input.GetMouseButton(0))
        {
            _item.SetPosition(pos);
        }
        else if (_item != null && Input.GetMouseButtonUp(0))
        {
            _item.ResetPosition();
            _item.ResetSortingLayer();

            foreach (Place place in PlaceManager.Link.Places)
            {
                if (place.IsWork() && Vector3.Distance(place.Position, pos) <= Radius)
                {
                    place.ChangeStatus();
                    _item.Release();
                    break;
                }
            }

            _item = null;
        }
    }
}
