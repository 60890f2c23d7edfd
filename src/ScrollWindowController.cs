using Assets.Utils;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scrolling list: one row made from the item prefab per entry, under the window's "Content".
/// Loading again replaces the rows.
/// </summary>
public class ScrollWindowController : MonoBehaviour
{
    public GameObject ItemPrefab;

    private List<GameObject> _rows = new List<GameObject>();

    public void LoadItems<T>(List<T> items)
    {
        foreach (var row in _rows)
        {
            Destroy(row);
        }
        _rows = new List<GameObject>();

        Transform content = transform.FindDeepChild("Content");
        foreach (var item in items)
        {
            var row = Instantiate(ItemPrefab, content);
            row.GetComponent<IItemController>().Item = item;
            _rows.Add(row);
        }
    }
}
