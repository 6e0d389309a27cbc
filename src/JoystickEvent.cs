using UnityEngine;

/// <summary>
/// Sits on the joystick. joyStickPressed is true while the stick is held off its centre on an
/// enabled axis, so a locked joystick reads as idle.
/// </summary>
public class JoystickEvent : MonoBehaviour
{
    public static bool joyStickPressed;

    void Update()
    {
        EasyJoystick joystick = GetComponent<EasyJoystick>();
        joyStickPressed = (joystick.enableXaxis && joystick.JoystickAxis.x != 0) || (joystick.enableYaxis && joystick.JoystickAxis.y != 0);
    }
}
