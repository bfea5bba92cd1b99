// Stand-in for the CnControls on-screen joystick, an input device: the host sets the two axis
// values, each from -1 to 1, that a thumb on the stick would give.
namespace CnControls
{
    public class SimpleJoystick : UnityEngine.MonoBehaviour
    {
        public float horizontalJoyStick_Movement;
        public float verticalJoyStick_Movement;
    }
}
