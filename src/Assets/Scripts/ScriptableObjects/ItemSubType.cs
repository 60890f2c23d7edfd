namespace Assets.Scripts.ScriptableObjects
{
    /// <summary>
    /// Power-up sub types checked by the board and the consumable buttons. No row of
    /// ItemSubTypeData is one of them, so the values follow ItemSubTypeEnum's last (19).
    /// </summary>
    public enum ItemSubType
    {
        Hand_Wrap = 20,
        Power_Up_Roll_Again = 21,
        Power_Up_Recycling = 22,
        Power_Up_Shuffle = 23,
        Power_Up_Peek = 24,
        Physical_Power_Up = 25
    }
}
