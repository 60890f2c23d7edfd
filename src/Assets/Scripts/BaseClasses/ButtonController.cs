/*
 * Forwards clicks on a UI Button, found on or under this object, to a guarded handler that sends a
 * configured command name to StateManager. Subclasses override MouseDown and Init to change
 * behaviour. Start registers the listener before calling Init, and the button property finds and
 * caches the Button lazily on first use.
 */
using Assets.Scripts.Utils;
using Assets.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.BaseClasses
{
    public class ButtonController : MonoBehaviour
    {
        public string commandName;
        protected bool blockClick;
        
        protected Button _button;
        
        /// <summary>
        /// Searches children first, then this object, then a descendant named "Button". The first
        /// non-null result is cached in _button, so later reads skip the lookups.
        /// </summary>
        public Button button
        {
            get
            {
                if (_button == null)
                {
                    _button = GetComponentInChildren<Button>();
                }
                if (_button == null)
                {
                    _button = GetComponent<Button>();
                }
                if (_button == null)
                {
                    _button = transform.FindDeepChild("Button").GetComponent<Button>();
                }

                return _button;
            }
        }

        protected virtual void MouseDown()
        {
            // A null or empty commandName makes the default click do nothing.
            if (commandName != null && commandName.Length > 0)
                StateManager.Instance.CallActionFired(commandName);
        }
        protected virtual void Init()
        {
        }
        // Use this for initialization
        
        void Start()
        {
            button.onClick.AddListener(this.OnMouseDown);
            this.Init();
        }

        void Update()
        {
        }

        /// <summary>
        /// blockClick is set around MouseDown so that a click fired again while the handler is
        /// still running is ignored. The flag is cleared even when MouseDown throws.
        /// </summary>
        void OnMouseDown()
        {
            if (blockClick) return;

            blockClick = true;

            try
            {
                MouseDown();
            }
            finally
            {
                blockClick = false;
            }
        }
    }
}
