/*
 * Fills one mission row with the description, reward image and quantity, a progress count, and a
 * collect button. The button is enabled only while the player's mission is completed and
 * unclaimed. Setting Item looks up the mission type and drop item and draws the row. Clicking the
 * button calls CollectReward, which grants the reward and asks the mission scene to refresh.
 */
using Assets.Data;
using Assets.Scripts.Models;
using Assets.Utils;
using Memory.DataManagers;
using Memory.Models;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MissionItemController : MonoBehaviour, IItemController
{
    private MissionModel item;
    private MissionTypeModel missType;
    private DropItemModel dropItem;
    private Button rewardButton;
    private PlayerMission playerMission;

    public object Item
    {
        set
        {
            // Throws InvalidCastException unless the value is a MissionModel.
            item = (MissionModel)value;
            missType = MissionTypeDataManager.GetById(item.MissionTypeID);
            dropItem = DropItemDataManager.GetById(item.DropItemID);
            Sprite img = StateManager.Instance.CardImages["DropItems"][dropItem.ImageIndex];
            // Clear Level missions show their quantity in the text and count as a single step (0/1
            // or 1/1).
            string txt = missType.MissionTypeID == (int)MissionTypeEnum.Clear_Level ? $"{missType.Description} {item.Qty}" : missType.Description;
            SummonItemModel summonItem = dropItem.SummonItemID.HasValue ? SummonItemDataManager.GetById(dropItem.SummonItemID.Value) : null;
            string qtyText = summonItem != null ? $"{GetRewardQty()} {summonItem.Description}" : GetRewardQty().ToString();

            gameObject.UpdateText("MissionText", txt);
            gameObject.UpdateImage("DropItemImage", img);
            gameObject.UpdateText("RewardQtyText", qtyText);

            Button btn = transform.FindDeepChild("ImageBtn").GetComponent<Button>();

            btn.onClick.AddListener(CollectReward);

            // A mission with no player record shows 0 progress and a disabled button.
            playerMission = StateManager.Instance.player.Missions.Where(x => x.MissionID == item.MissionID).FirstOrDefault();
            btn.interactable = playerMission != null && playerMission.Completed && !playerMission.Received;

            int missQty = playerMission != null ? playerMission.CompleteQty : 0;
            int totalQty = missType.MissionTypeID == (int)MissionTypeEnum.Clear_Level ? 1 : item.Qty;
            gameObject.UpdateText("MissionQty", $"{missQty}/{totalQty}");
        }
    }

    private int GetRewardQty()
    {
        // DropItemQty must have a value, since reading Value on an empty nullable throws.
        int qty = item.DropItemQty.Value;

        if (item.DropItemID == (int)DropItemEnum.Coins)
        {
            // Coins scale with level: +1x per 20 levels. At level 45, 10 becomes 10 * 3 =
            // 30.
            qty = qty * (1 + (StateManager.Instance.player.Level / 20));
        }

        // Talismans and the Legendary Summon are not doubled by the reward boost; all else is.
        if (!dropItem.SummonItemID.HasValue || (dropItem.SummonItemID.Value != (int)SummonItemEnum.Legendary_Summon && dropItem.SummonItemID.Value != (int)SummonItemEnum.Rare_Talisman && dropItem.SummonItemID.Value != (int)SummonItemEnum.Common_Talisman))
        {
            // An active reward boost doubles the amount, so 30 coins become 60.
            qty = StateManager.Instance.player.rewardBoostTime > System.DateTime.Now ? qty * 2 : qty;
        }

        return qty;
    }

    private void CollectReward()
    {
        Dictionary<DropItemEnum, int> rewards = new Dictionary<DropItemEnum, int>();

        playerMission.Received = true;
        // The amount is computed again at click time, so a boost that started or ended after the
        // row was drawn changes what is granted.
        int qty = GetRewardQty();

        DeckManager.Instance.ReceiveReward((DropItemEnum)dropItem.DropItemID, qty);
        rewards.Add((DropItemEnum)dropItem.DropItemID, qty);

        StateManager.Instance.canvasController.ShowRewardPanel(rewards, "Items Received", "");

        // Asks the mission scene to refresh its missions after the claim.
        MissionSceneController.Instance.SetMissions();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
