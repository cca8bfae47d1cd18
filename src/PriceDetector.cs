/*
 * Moves price-tagged items it touches into an upper slot and counts them on a progress bar. The
 * parent turns this detector on while pressed and off when released. Each accepted item raises the
 * bar by 0.125, so eight items fill it. After that step the item is tweened down and
 * EnableNextItem is sent upwards. A full bar also hides the bar and disables the parent's collider
 * and dragging.
 */
using UnityEngine;

public class PriceDetector : MonoBehaviour
{
    public GameObject guesture;
    bool pressed;
    public GameObject upperPosition;
    public GameObject lowerPosition;
    GameObject triggeredObject;
    public GameObject prog;
    float progressbarTargetValue;
    public Vector2 starpos;
  
	// Use this for initialization
	void Start ()
    {
        starpos = transform.position;
	}
    public void OnParentPressed()
    {
        pressed = true;
        gameObject.SetActive(true);
        guesture.SetActive(false);
    }
    public void OnParentReleased()
    {
        pressed=false;
        gameObject.SetActive(false);
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "0priceItem"
            || other.gameObject.tag == "1priceItem"
            || other.gameObject.tag == "2priceItem"
            || other.gameObject.tag == "3priceItem"
            || other.gameObject.tag == "4priceItem"
            || other.gameObject.tag == "5priceItem"
            || other.gameObject.tag == "6priceItem"
            || other.gameObject.tag == "7priceItem")
        {
            // Turning the item's collider off keeps it from entering the trigger again while it
            // moves.
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            triggeredObject = other.gameObject;
            triggeredObject.transform.parent = upperPosition.transform;
            triggeredObject.SetActive(false);
            // Toggling the object off and on runs its disable and enable handlers again after the
            // reparenting.
            triggeredObject.SetActive(true);
            Singleton<SoundManager>.Instance.PlayBeepSound();
            Vector3 up = new Vector3(upperPosition.transform.position.x, upperPosition.transform.position.y, 0);
            TweenPosition.Begin(other.gameObject, 0.5f, up, true);
            prog.transform.parent.gameObject.SetActive(true);
            progressbarTargetValue = prog.gameObject.GetComponent<UIProgressBar>().value;
            // Each item adds an eighth of the bar: from 0.25 the target becomes 0.375, which takes
            // about ten steps of 0.0125.
            progressbarTargetValue = progressbarTargetValue + 0.125f;
            InvokeRepeating("FillProgressBar", 0.001f, 0.02f);
        }
    }
    void FillProgressBar()
    {
        prog.gameObject.GetComponent<UIProgressBar>().value = prog.gameObject.GetComponent<UIProgressBar>().value + 0.0125f;

        if (prog.gameObject.GetComponent<UIProgressBar>().value > progressbarTargetValue)
        {
            // The check uses greater-than, so the bar stops up to one step past the target before
            // CancelInvoke ends the repeating fill.
            CancelInvoke();
            Invoke("SendItemDown", 0.3f);
        }
        if (prog.gameObject.GetComponent<UIProgressBar>().value > 0.999f)
        {
            // When both checks pass in one tick, this second CancelInvoke removes the SendItemDown
            // scheduled just above, so the item goes down only once.
            CancelInvoke();
            Invoke("SendItemDown", 0.3f);
            Invoke("DeactivateProgress", 1);
        }
    }
    void DeactivateProgress()
    {
        prog.transform.parent.gameObject.SetActive(false);
        transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
        transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
        transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
        // Disabling and then re-enabling ToolController runs its disable and enable handlers
        // again.
        transform.parent.gameObject.GetComponent<ToolController>().enabled = true;
        gameObject.SetActive(false);
    }
    void SendItemDown()
    {
        triggeredObject.gameObject.GetComponent<UITexture>().depth = 4;
        Vector3 down = new Vector3(lowerPosition.transform.position.x, lowerPosition.transform.position.y, 0);
        TweenPosition.Begin(triggeredObject.gameObject, 0.5f, down, true);
        Invoke("ActivateNext", 1);
    }
    void ActivateNext()
    {
        SendMessageUpwards("EnableNextItem");
    }
}
