using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;

public class AVUtility
{
	/// <summary>
	/// Slides go to pos over time, easing in and out.
	/// </summary>
	public static void TweenPositionEaseInOut(GameObject go, float time, Vector3 pos)
	{
		TweenPosition tween = TweenPosition.Begin(go, time, pos);
		tween.method = UITweener.Method.EaseInOut;
	}
	
	/// <summary>
	/// A fixed one-way scramble of s, for a PlayerPrefs key that does not show what it holds.
	/// </summary>
	public static string ScrambleString(string s)
	{
		byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(s));
		return BitConverter.ToString(hash).Replace("-", string.Empty);
	}
}
