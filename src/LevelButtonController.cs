/*
 * Defines two level-select buttons. One starts the next uncleared level; the other shows a single
 * level range in the scrolling list. Both pass the chosen model to the level-select singleton.
 */
using Assets.Scripts.BaseClasses;
using Assets.Utils;
using Memory.DataManagers;
using Memory.Models;
using UnityEngine.UI;

public class CurrentLevelButtonController : ButtonController
{
    /// <summary>
    /// The next level, capped at 100 once 99 or more are cleared.
    /// </summary>
    int NextLevel => StateManager.Instance.player.MaxLevelCleared >= 99 ? 100 : StateManager.Instance.player.MaxLevelCleared + 1;

    protected override void Init()
    {
        base.Init();
        // The label is written once in Init, so it reflects progress at that moment.
        gameObject.UpdateText("Text", string.Format("Level {0}", NextLevel));
    }

    protected override void MouseDown()
    {
        base.MouseDown();
        LevelRangeModel currentLevel = LevelRangeDataManager.GetById(NextLevel);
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
            // A level is enabled only up to one past the highest cleared. With MaxLevelCleared 5,
            // level 6 gives -1 and is enabled, while level 7 gives -2 and is not.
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
