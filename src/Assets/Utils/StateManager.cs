namespace Assets.Utils
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Assets.Scripts.Models;
    using Assets.Scripts.Classes;
    using Assets.Scripts.Data;

    /// <summary>
    /// This Class is used to store state data that needs to be passed between Scenes.
    /// </summary>
    public class StateManager
    {
        #region Singleton

        /// <summary>
        /// Created once at type initialisation; every scene shares this instance.
        /// </summary>
        public static StateManager Instance { get; } = new StateManager();

        /// <summary>
        /// If this class is instantiated any way other than the singleton. It will create
        /// a new instance. This will create mutiple objects and allow for differing
        /// states. This must be avoided.
        /// </summary>
        public StateManager()
        {
            // Filters and CardImages start empty so callers can add entries without null checks.
            this.Filters = new Dictionary<string, object>();
            this.CardImages = new Dictionary<string, Sprite[]>();
            this.gameVariables = new GameVariables();
        }
        #endregion

        #region Events

        public event EventHandler<CardSelectedEventArgs> CardSelected;

        public event EventHandler<ActionFiredEventArgs> ActionFired;

        #endregion

        #region Properties

        /// <summary>
        /// Null until assigned; the data manager lookups dereference it.
        /// </summary>
        public MasterDataManager dataManager { get; set; }

        public UICanvasController canvasController { get; set; }

        public Player player { get; set; }

        public Dictionary<string, Sprite[]> CardImages { get; set; }

        public GameVariables gameVariables { get; set; } = new GameVariables();

        /// <summary>
        /// The Master Log of all debug messages.
        /// </summary>
        public List<string> LogMessages = new List<string>();

        public bool EnableDebug { get; set; } = false;

        public Dictionary<string, object> Filters { get; set; }

        public string ShopScreen = "coinshop";

        #endregion
        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        public void CallCardSelected(GameObject card)
        {
            this.CardSelected?.Invoke(this, new CardSelectedEventArgs(card));
        }

        public void CallActionFired(string action)
        {
            this.ActionFired?.Invoke(this, new ActionFiredEventArgs(action));
        }
    }

    /// <summary>
    /// Per-session values passed between scenes. The reference and collection members start null
    /// until set.
    /// </summary>
    public class GameVariables
    {
        public GameController gameController { get; set; }
        public BoardController boardController { get; set; }
        public List<PlayerItem> deck { get; set; }
        public bool InTransition { get; set; } = false;
        public List<PlayerItem> talismans { get; set; }
        public Dictionary<PlayerItem, int> consumables { get; set; }
        public int Level { get; set; }
        /// <summary>
        /// Explicitly null until a session assigns a range.
        /// </summary>
        public Memory.Models.LevelRangeModel LevelRange { get; set; } = null;
        public GamePlayerLogic player { get; set; } = null;
        public BossLogic boss { get; set; } = null;
    }

    public class CardSelectedEventArgs : EventArgs
    {
        public CardSelectedEventArgs(GameObject card)
        {
            this.Card = card;
        }
        public GameObject Card { get; set; }
    }

    public class ActionFiredEventArgs : EventArgs
    {
        public string Action { get; set; }

        public ActionFiredEventArgs(string action)
        {
            this.Action = action;
        }
    }
}
