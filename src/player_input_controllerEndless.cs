/*
 * Controls the single paddle in endless mode. Its Rigidbody is stopped every frame, then W/S or a
 * joystick tilt beyond ±0.5 sets a vertical speed of 15. The stick is read after the keys, so it
 * decides the direction when both are active.
 */
using UnityEngine;

public class player_input_controllerEndless : MonoBehaviour
{
    public GameObject Player1;
    public float Player1ControllerMovementY;
    void Start()
    {

    }
    void Update()
    {
        // Stopping the paddle first means releasing all input halts it in the same frame.
        Player1.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        Player1ControllerMovementY = Input.GetAxis("Player1JoyVertical");
        if (Input.GetKey(KeyCode.W))
        {
            Debug.Log("Player 1 Is Pressing W");
            Player1.GetComponent<Rigidbody>().velocity = new Vector3(0, 15, 0);
        }
        else if (Input.GetKey(KeyCode.S))
        {
            Debug.Log("Player 1 Is Pressing S");
            Player1.GetComponent<Rigidbody>().velocity = new Vector3(0, -15, 0);
        }
        if (Player1ControllerMovementY > .5)
        {
            Debug.Log("Player 1 Is Pressing W");
            Player1.GetComponent<Rigidbody>().velocity = new Vector3(0, 15, 0);
        }
        if (Player1ControllerMovementY < -.5)
        {
            Debug.Log("Player 1 Is Pressing W");
            Player1.GetComponent<Rigidbody>().velocity = new Vector3(0, -15, 0);
        }
    }
}
