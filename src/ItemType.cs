/// <summary>
/// What an AItemPicker on the map gives when touched.
/// </summary>
public enum ItemType
{
	Gun,
	Honor,
	Bomb,
	Gold,
	Box,
	AmmoBox,
	BiochemBox
}
