// Stand-in for the on-screen joystick asset (EasyJoystick): the axes that scripts switch on and
// off, and where the player holds the stick (set by the host; zero is the centre).
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public bool enableXaxis = true, enableYaxis = true;
    public Vector2 JoystickAxis;
}
