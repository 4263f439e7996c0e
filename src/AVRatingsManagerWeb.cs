/*
 * Web rating manager that adds nothing and keeps every AVRatingsManager behaviour unchanged.
 */
using UnityEngine;

public class AVRatingsManagerWeb : AVRatingsManager
{
}
