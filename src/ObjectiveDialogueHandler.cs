using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objective dialogue shown at the start of a level.
/// </summary>
public class ObjectiveDialogueHandler : MonoBehaviour
{
    public Text objectiveText;

    public void SetObjectiveText(string text)
    {
        objectiveText.text = text;
    }
}
