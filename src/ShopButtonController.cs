using Assets.Scripts.BaseClasses;
using Assets.Utils;
using Memory.Models;

/// <summary>
/// One offer of the shop: shows its title and price and, pressed, asks to confirm the purchase.
/// </summary>
public class ShopButtonController : ButtonController
{
    public int ItemQty { get; set; }
    public DropItemEnum? RewardItem { get; set; }
    public ItemClassEnum? ConsumableItem { get; set; }
    public DropItemEnum CostItem { get; set; }
    public int CostQty { get; set; }
    public string Title { get; set; }

    protected override void Init()
    {
        base.Init();
        gameObject.UpdateText("TitleText", Title);
        gameObject.UpdateText("CostText", CostQty.ToString());
    }

    protected override void MouseDown()
    {
        ShopController.Instance.ConfirmPurchase(RewardItem, ConsumableItem, ItemQty, CostItem, CostQty, Title);
    }
}
