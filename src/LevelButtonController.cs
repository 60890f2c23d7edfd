using Assets.Scripts.BaseClasses;
using Assets.Utils;
using Memory.DataManagers;
using Memory.Models;
using UnityEngine.UI;

public class CurrentLevelButtonController : ButtonController
{
    protected override void Init()
    {
        base.Init();
        // Shows the next level, capped at 100 once 99 or more are cleared.
        int level = StateManager.Instance.player.MaxLevelCleared >= 99 ? 100 : StateManager.Instance.player.MaxLevelCleared + 1;
        gameObject.UpdateText("Text", string.Format("Level {0}", level));
    }

    protected override void MouseDown()
    {
        base.MouseDown();
        LevelRangeModel currentLevel = LevelRangeDataManager.GetById(StateManager.Instance.player.MaxLevelCleared >= 99 ? 100 : StateManager.Instance.player.MaxLevelCleared + 1);
        SelectLevelController.Instance.LevelPicked(currentLevel);
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}

public class LevelButtonController : ButtonController, IItemController
{
    LevelRangeModel level;
    public object Item { set { 
            level = (LevelRangeModel)value;
            gameObject.UpdateText("Text", level.LevelRangeID.ToString());
            // Enabled when ID is at most MaxLevelCleared + 1: with 5 cleared, levels up to 6 open.
            gameObject.GetComponent<Button>().interactable = (StateManager.Instance.player.MaxLevelCleared - level.LevelRangeID > -2);
        } }

    protected override void MouseDown() {
        SelectLevelController.Instance.LevelPicked(level);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
