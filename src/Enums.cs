/// <summary>
/// Boosters, in the order that PurchaseDonePopupHandler.SPRITE_NAME, AccessOption.ITEM_NAME and DESC follow.
/// </summary>
public enum ITEM_TYPE
{
    MOVE, RAINBOW, JEWELBOMB,
    REMOVE_COL, REMOVE_ROW, HIDDEN_TIME,
    HAMMER, BOMB, NONE
}

// what the purchase done popup confirms
public enum PD_TYPE
{
    PURCHASE, GAIN, UNLOCK
}

// what is shared
public enum SHARE_TYPE
{
    GAIN
}

public enum RIBBON_TYPE
{
}
