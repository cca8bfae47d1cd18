using UnityEngine;

/// <summary>
/// Base of every panel that GameNavigationController opens. A popup opens over the panel below it
/// without closing it.
/// </summary>
public class BasePanel : MonoBehaviour
{
	public bool isPopup;
}
