/// <summary>
/// Three UI states with default values by order: On is 0, Off is 1, Waiting is 2.
/// </summary>
public enum UIState
{
	On,
	Off,
	Waiting
}
