using UnityEngine;

/// <summary>
/// The robot's animation: the pick-up flag, and the controller for carrying a rescued person.
/// </summary>
public class HeroCtrl : MonoBehaviour
{
    public RuntimeAnimatorController carryingController;

    public void SetPickUpAnimValue(bool check)
    {
        GetComponent<Animator>().SetBool("PickUp", check);
    }

    public void ChangeAnimator()
    {
        GetComponent<Animator>().runtimeAnimatorController = carryingController;
    }
}
