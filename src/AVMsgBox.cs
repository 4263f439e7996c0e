/*
 * One panel in the scene registers itself as the shared box in Awake, wires its three buttons and
 * starts hidden. Show then fills the labels, shows either OK alone or Yes and No, stores the
 * callback and activates the panel. A tap hides it and passes the tapped button to the callback
 * once. Show must not run before Awake has set s_Box.
 */
using UnityEngine;
using System;

/// <summary>
/// The message box panel: a title, a message and OK or Yes/No buttons. A tap hides it and tells the
/// caller which button it was.
/// </summary>
public class AVMsgBox : MonoBehaviour
{
	public UILabel TitleLabel;
	public UILabel MessageLabel;
	public ButtonEventHandler OkButton;
	public ButtonEventHandler YesButton;
	public ButtonEventHandler NoButton;
	
	/// <summary>
	/// Whichever box wakes last is the one Show uses.
	/// </summary>
	static AVMsgBox s_Box;
	Action<AVMsgBoxResponse> m_Callback;
	
	void Awake()
	{
		s_Box = this;
		OkButton.onTouchUpInside += delegate { Answer(AVMsgBoxResponse.OK); };
		YesButton.onTouchUpInside += delegate { Answer(AVMsgBoxResponse.YES); };
		NoButton.onTouchUpInside += delegate { Answer(AVMsgBoxResponse.NO); };
		gameObject.SetActive(false);
	}
	
	public static void Show(string title, string msg)
	{
		Show(title, msg, AVMsgBoxType.OK, null);
	}
	
	public static void Show(string title, string msg, AVMsgBoxType type, Action<AVMsgBoxResponse> callback)
	{
		s_Box.TitleLabel.text = title;
		s_Box.MessageLabel.text = msg;
		NGUITools.SetActive(s_Box.OkButton.gameObject, type == AVMsgBoxType.OK);
		NGUITools.SetActive(s_Box.YesButton.gameObject, type == AVMsgBoxType.YES_NO);
		NGUITools.SetActive(s_Box.NoButton.gameObject, type == AVMsgBoxType.YES_NO);
		// Showing again before an answer replaces the callback, so the earlier caller is never
		// told.
		s_Box.m_Callback = callback;
		s_Box.gameObject.SetActive(true);
	}
	
	public static bool IsShowingDialog()
	{
		return s_Box.gameObject.activeSelf;
	}
	
	void Answer(AVMsgBoxResponse response)
	{
		gameObject.SetActive(false);
		// The callback is cleared before it is called, so it can call Show again without its new
		// callback being wiped.
		Action<AVMsgBoxResponse> callback = m_Callback;
		m_Callback = null;
		if (callback != null)
		{
			callback(response);
		}
	}
}
