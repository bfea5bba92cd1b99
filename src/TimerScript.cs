using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class TimerScript : MonoBehaviour {
    public float TotaltimerValue = 0f;
    public GpUiManager GSH;
    public Text TimerImage;
    public bool Stop = false;
    float currentTime = 0f;
	// Use this for initialization
	void Start () {

        GSH = GameObject.FindGameObjectWithTag("GSH").GetComponent<GpUiManager>();
        TimerImage = gameObject.transform.GetChild(0).GetComponent<Text>();
        // The countdown starts from TotaltimerValue; the display shows whole seconds rounded
        // toward zero.
        currentTime = TotaltimerValue;

    }

    // Update is called once per frame
    void Update () {
        // Decrement the timer by the time between each frame
        if (!Stop)
        {
            if (currentTime > 0f)
            {
                currentTime -= Time.deltaTime;
                TimerImage.text = "" + (int)currentTime;
            }
            else
            {
                // Once time runs out the countdown stops and the fail dialog is called a second later.
                Stop = true;
                StartCoroutine(Delay_Fail());
            }
        }
	}

    IEnumerator Delay_Fail()
    {
        yield return new WaitForSeconds(1f);
        if (GSH != null)
        {
            Debug.Log("Delay_Fail..kdhsafda");
            GSH.ShowLevelFailDialogue();
        }
    }
}
