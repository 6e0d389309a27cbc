/*
 * Each frame picks one of two cameras from the shared joystick flag: while it is not pressed
 * dogMoveCamera takes over, otherwise the camera found in Start comes back.
 */
using UnityEngine;

public class CameraDogIdle : MonoBehaviour
{
    public GameObject dogMoveCamera;

    GameObject mainCamera;

    // Use this for initialization
    void Start()
    {
        mainCamera = GameObject.Find("DogCamera");
        Debug.Log(mainCamera.name);
    }

    // Update is called once per frame
    void Update()
    {

        if(!JoystickEvent.joyStickPressed)
        {
            // Copying the pose first lets dogMoveCamera start exactly where the other camera was,
            // so the view does not jump when they swap.
            transform.position = mainCamera.transform.position;
            transform.rotation = mainCamera.transform.rotation;

            dogMoveCamera.transform.position = transform.position;
            dogMoveCamera.transform.rotation = transform.rotation;

            mainCamera.SetActive(false);
            dogMoveCamera.SetActive(true);
        }
        else
        {
            mainCamera.SetActive(true);
            dogMoveCamera.SetActive(false);
        }
    }
}
