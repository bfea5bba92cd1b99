/*
 * Plays the shared button-click sound when a UI button calls ButtonClicked.
 */
using UnityEngine;

public class Testing : MonoBehaviour {

    public void ButtonClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
    }
}
