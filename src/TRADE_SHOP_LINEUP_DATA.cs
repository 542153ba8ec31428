using System;

/// <summary>
/// A row of TradeShopLineupTable. Nothing in the game reads its columns yet, so it holds only its code.
/// </summary>
[Serializable]
public class TRADE_SHOP_LINEUP_DATA : DATA
{
}
