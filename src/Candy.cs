/*
 * A candy that deletes itself ten seconds after it starts unless it scores first. Its first
 * collision with an object named like its texture raises the shared progress bar by 0.05, in steps
 * of 0.005 every 0.02 seconds. Passing 0.95 hides the bar's parent and sends EndSpawningCandies
 * upwards.
 */
using UnityEngine;

public class Candy : MonoBehaviour {

    bool pointAdded;
    public GameObject prog;
    float progressbarTargetValue;
    // Use this for initialization
    void Start () {
        pointAdded = false;
        Invoke("DestroyCandy", 10);
    }

    void OnCollisionEnter(Collision other)
    {

        if (other.gameObject.name == gameObject.GetComponent<UITexture>().mainTexture.name 
            && pointAdded == false)
        {
            pointAdded = true;
            progressbarTargetValue = prog.gameObject.GetComponent<UIProgressBar>().value;
            progressbarTargetValue = progressbarTargetValue + 0.05f;
            InvokeRepeating("FillProgressBar", 0.001f, 0.02f);
        }
    }
    void FillProgressBar()
    {
        prog.gameObject.GetComponent<UIProgressBar>().value = prog.gameObject.GetComponent<UIProgressBar>().value + 0.005f;

        if (prog.gameObject.GetComponent<UIProgressBar>().value > progressbarTargetValue)
        {
            // CancelInvoke with no arguments also drops the ten-second DestroyCandy from Start, so
            // the candy now lives five more seconds from here.
            CancelInvoke();
            Invoke("DestroyCandy", 5);
            
            if (prog.gameObject.GetComponent<UIProgressBar>().value > 0.95f)
            {
                prog.transform.parent.gameObject.SetActive(false);
                SendMessageUpwards("EndSpawningCandies");
            }
        }
    }
    void DestroyCandy()
    {
        Destroy(this.gameObject);
    }
}
