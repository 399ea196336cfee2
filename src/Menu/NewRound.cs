/*
 * Drives the between-rounds menu: Show puts the game into menu status, labels the current round
 * and rebuilds one entry per item listed for that round, each with a sprite and a readable name.
 * ClickOnPlay hides this panel and shows the game interface.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Menu
{
    public class NewRound : MonoBehaviour, IMenu
    {
        public GameObject prefabItem;
        public Transform trsItemsContainer;
        public Text txtRoundNum;

        public void Show()
        {
            gameObject.SetActive(true);
            GameManager.Link.ChangeGameStatus(GameManager.eGameStatus.Menu);
            txtRoundNum.text = "Round " + LevelManager.Link.GetActualRound();
            updateItems();
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Destroy is deferred to the end of the frame, so childCount stays fixed while the old
        /// entries are removed, and those entries are still children when the new ones are added.
        /// </summary>
        private void updateItems()
        {
            for (int n = 0; n < trsItemsContainer.childCount; n++)
                Destroy(trsItemsContainer.GetChild(n).gameObject);

            List<ItemManager.eItemList> items = LevelManager.Link.GetRoundItems(LevelManager.Link.GetActualRound(), true);

            for (int n = 0; n < items.Count; n++)
            {
                GameObject obj = Instantiate(prefabItem, Vector3.zero, Quaternion.identity, trsItemsContainer);

                obj.transform.SetParent(trsItemsContainer);
                Image image = GetChildObjectWithTag(obj.transform, "Icon").GetComponent<Image>();
                Text text = GetChildObjectWithTag(obj.transform, "Name").GetComponent<Text>();

                // The enum value is used as an index, so the ItemManager Items array must follow
                // the enum's order.
                image.sprite = ItemManager.Link.Items[(int)items[n]].spriteRenderer.sprite;
                text.text = GetItemName(items[n]);
            }
        }

        public string GetItemName(ItemManager.eItemList item)
        {
            // Underscores become spaces, so a value A_B shows as "A B".
            return item.ToString().Replace('_', ' ');
        }

        /// <summary>
        /// Depth-first search: each child is tested before its own descendants, and the first match
        /// in child order wins. Returns null when no descendant has the tag.
        /// </summary>
        public static GameObject GetChildObjectWithTag(Transform parent, string _tag)
        {
            for (int n = 0; n < parent.childCount; n++)
            {
                Transform child = parent.GetChild(n);

                if (child.tag == _tag)
                {
                    return child.gameObject;
                }
                else if (child.childCount > 0)
                {
                    GameObject temp = GetChildObjectWithTag(child, _tag);
                    if(temp != null)
                        if(temp.tag == _tag)
                            return temp;
                }
            }

            return null;
        }

        public void ClickOnPlay()
        {
            Hide();
            InterfaceManager.Link.GameInterface.Show();
        }
    }
}
