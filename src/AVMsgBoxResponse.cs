/// <summary>
/// The button the player tapped in a message box.
/// </summary>
public enum AVMsgBoxResponse
{
	OK,
	YES,
	NO
}
