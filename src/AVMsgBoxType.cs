/// <summary>
/// The buttons a message box offers.
/// </summary>
public enum AVMsgBoxType
{
	OK,
	YES_NO
}
