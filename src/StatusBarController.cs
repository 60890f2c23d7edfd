/*
 * Shows one status readout: an icon chosen at start, and a text polled each frame from the game
 * controller for its status, debuff and buff type. It also shows a damage number in colour for a
 * short time.
 */
using Assets.Scripts.Models;
using Assets.Utils;
using System;
using UnityEngine;

public class StatusBarController : MonoBehaviour
{
    public int spriteIndex;
    public StatusType statusType;
    public BossDebuffs debuffType;
    public PlayerBuffs buffType;

    private SpriteRenderer _image;
    /// <summary>
    /// Finds the child "StatusIcon" renderer on first access and caches it.
    /// </summary>
    private SpriteRenderer Image
    {
        get
        {
            if (_image == null)
            {
                GameObject iconObject = transform.Find("StatusIcon").gameObject;
                _image = iconObject.GetComponent<SpriteRenderer>();
            }
            return _image;
        }
    }

    string _lastText = string.Empty;

    public void SetDmgText(float dmg)
    {
        // Zero is ignored. Gains show in green and losses in red, and the text clears 0.75 seconds
        // after the latest call.
        if (dmg == 0) { return; }
        if (dmg > 0)
        {
            gameObject.UpdateTextColor("DmgText", Color.green);
        }
        else
        {
            gameObject.UpdateTextColor("DmgText", Color.red);
        }
        gameObject.UpdateText("DmgText", dmg.ToString());
        // A newer number cancels the older pending clear and schedules its own.
        CancelInvoke("ClearDmgText");
        Invoke("ClearDmgText", 0.75f);
    }

    private void ClearDmgText()
    {
        gameObject.UpdateText("DmgText", string.Empty);
    }

    // Start is called before the first frame update
    void Start()
    {
        // An index of 0 leaves the icon unchanged. Buff and Debuff types take their sprite from
        // the "effects" sheet; all other types use "GameIcons".
        if (spriteIndex > 0)
        {
            if (statusType == StatusType.Debuff || statusType == StatusType.Buff)
            {
                Image.sprite = StateManager.Instance.CardImages["effects"][spriteIndex];
            }
            else
            {
                Image.sprite = StateManager.Instance.CardImages["GameIcons"][spriteIndex];
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        try
        {
            string currentText = StateManager.Instance.gameVariables.gameController.GetStatusText(statusType, debuffType, buffType);
            // The text is rewritten only when it changes. A failing lookup is logged and the frame
            // continues, so polling goes on every frame.
            if (currentText != _lastText)
            {
                gameObject.UpdateText("StatusText", currentText);
                _lastText = currentText;
            }
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
        }
    }
}
