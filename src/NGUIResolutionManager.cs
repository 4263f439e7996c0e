using UnityEngine;

/// <summary>
/// Activates the UI root and sets its manual height.
/// </summary>
[RequireComponent(typeof(UIRoot))]
public class NGUIResolutionManager : MonoBehaviour
{
  void Awake()
  {
    UIRoot root = this.GetComponent<UIRoot>();
    // Activation comes before setting the height so the root is live when scaling applies.
    root.gameObject.SetActive(true);
    root.manualHeight = 960;
  }
}
