using UnityEngine;

/// <summary>
/// The price scanner's parent, which carries its collider and drag. It hands the press and the
/// release of the tool to the PriceDetector child, and is put back where it rests when it is
/// turned off.
/// </summary>
public class ToolController : MonoBehaviour
{
	public PriceDetector priceDetector;
	Vector3 restPosition;

	void Start()
	{
		restPosition = transform.localPosition;
	}

	public void OnParentPressed()
	{
		priceDetector.OnParentPressed();
	}

	public void OnParentReleased()
	{
		priceDetector.OnParentReleased();
	}

	void OnDisable()
	{
		transform.localPosition = restPosition;
	}
}
