/*
 * Acts as a toggle button for one effect filter: each click flips Selected, which shows or hides
 * the marker Image, and reports the effect and its new state to the parent card window's
 * ToggleFilter.
 */
using Assets.Scripts.BaseClasses;
using Memory.Models;
using UnityEngine;
using UnityEngine.UI;

public class EffectFilterController : ButtonController
{
    private bool selected;
    public GameObject Image;
    public EffectEnum Effect;
    public bool Selected
    {
        get { return selected; }
        set
        {
            selected = value;

            Image.SetActive(Selected);
        }
    }
    private Text qtyText;

    public CardWindowController Parent { get; set; }

    public void SetQty(int qty)
    {
        if (qtyText == null)
        {
            // Looked up among the children on the first call and cached.
            qtyText = this.transform.GetComponentInChildren<Text>();
        }

        qtyText.text = qty.ToString();
    }

    protected override void Init()
    {
        base.Init();
    }

    protected override void MouseDown()
    {
        Selected = !Selected;
        this.Parent.ToggleFilter(this.Effect, Selected);
        base.MouseDown();
    }

    void Update()
    {

    }
}
