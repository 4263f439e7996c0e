/*
 * Renames its object at start, keeps a responder object set through SetResponder, and forwards
 * OpenBox10 to MenuWebBranding.OpenBox10Link.
 */
using UnityEngine;

public class SendToFlashScript : MonoBehaviour
{
	public object responder;
	
	void Start()
	{
		gameObject.name = "SendToFlashScript";	
	}
	
	void SetResponder( object o )
	{
		responder = o;
	}
	
	public void OpenBox10()
	{	
		MenuWebBranding.OpenBox10Link();
	}
}
