/// <summary>
/// A box gacha's stock: how many items are left in the box and how many it holds in all.
/// </summary>
public class BOX_GACHA_DATA
{
	public int contents_num;
	public int total_num;
}
