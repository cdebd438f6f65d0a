/// <summary>
/// A catalogue entry of DataProvider.
/// </summary>
public class BaseItem
{
	public string id;
	public string type;
	public string name;
	public bool isLocked;
	public int price;

	/// <summary>
	/// Stores each argument unchanged in its same-named field; nothing is validated, so null
	/// strings or negative prices are kept.
	/// </summary>
	public BaseItem(string id, string type, string name, bool isLocked, int price)
	{
		this.id = id;
		this.type = type;
		this.name = name;
		this.isLocked = isLocked;
		this.price = price;
	}
}
