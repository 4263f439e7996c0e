/*
 * Declares AVUnityMacBinding as a class with no members.
 */
using UnityEngine;
using MiniJSON;

public class AVUnityMacBinding
{
}
