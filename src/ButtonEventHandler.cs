using UnityEngine;
using System;

/// <summary>
/// Raises onTouchUpInside when NGUI reports a click on this button.
/// </summary>
public class ButtonEventHandler : MonoBehaviour
{
	public event EventHandler onTouchUpInside;
	
	void OnClick()
	{
		if (onTouchUpInside != null)
		{
			onTouchUpInside(this, EventArgs.Empty);
		}
	}
}
