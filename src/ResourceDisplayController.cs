using Assets.Utils;
using Memory.Models;
using UnityEngine;

/// <summary>
/// Shows how much the player holds of the currency this object stands for (set in the inspector).
/// </summary>
public class ResourceDisplayController : MonoBehaviour
{
    public DropItemEnum Resource;

    public void SetResources()
    {
        gameObject.UpdateText("Text", StateManager.Instance.player.Items[Resource].ToString());
    }

    // Use this for initialization
    void Start()
    {
        SetResources();
    }
}
