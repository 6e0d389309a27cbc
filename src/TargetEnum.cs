/// <summary>
/// Five target quantities, Height, Distance, PanX, PanY and Pivot, numbered zero to four.
/// </summary>
public enum TargetEnum
{
	Height = 0,
	Distance = 1,
	PanX = 2,
	PanY = 3,
	Pivot = 4,
}
