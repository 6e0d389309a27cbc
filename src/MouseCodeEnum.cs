/// <summary>
/// Mouse input sources: None, ScrollWheel, X and Y, with fixed integer values.
/// </summary>
public enum MouseCodeEnum
{
	None = 0,
	ScrollWheel = 1,
	X = 2,
	Y = 3,
}
