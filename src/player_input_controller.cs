/*
 * Steers two paddles vertically from input each frame. Both Rigidbodies are first stopped; then
 * W/S or the first joystick set player one's speed to ±15, and the arrow keys or the second
 * joystick do the same for player two. With no input held, a paddle halts at once.
 */
using UnityEngine;

public class player_input_controller : MonoBehaviour
{
    public GameObject Player1;
    public GameObject Player2;
    public float Player1ControllerMovementY;
    public float Player2ControllerMovementY;
    void Start()
    {

    }
    void Update()
    {
        // Zeroing both velocities first means any paddle with no input that frame stands still
        // rather than drifting.
        Player1.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        Player2.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        Player1ControllerMovementY  = Input.GetAxis("Player1JoyVertical");
        Player2ControllerMovementY = Input.GetAxis("Player2JoyVertical");
        // Because of the else-if, W wins when both W and S are held.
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
        // The stick is read after the keys, so a tilt beyond ±0.5 overrides them; W held with the
        // stick at −0.8 gives −15.
        if(Player1ControllerMovementY > .5)
        {
            Debug.Log("Player 1 Is Pressing up");
            Player1.GetComponent<Rigidbody>().velocity = new Vector3(0, 15, 0);
        }
        if (Player1ControllerMovementY < -.5)
        {
            Debug.Log("Player 1 Is Pressing Down");
            Player1.GetComponent<Rigidbody>().velocity = new Vector3(0, -15, 0);
        }
        // Player two's keys and stick follow the same order and precedence, independent of player
        // one's input.
        if (Input.GetKey(KeyCode.UpArrow))
        {
            Debug.Log("Player 1 Is Pressing W");
            Player2.GetComponent<Rigidbody>().velocity = new Vector3(0, 15, 0);
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            Debug.Log("Player 1 Is Pressing S");
            Player2.GetComponent<Rigidbody>().velocity = new Vector3(0, -15, 0);
        }
        if (Player2ControllerMovementY > .5)
        {
            Debug.Log("Player 1 Is Pressing W");
            Player2.GetComponent<Rigidbody>().velocity = new Vector3(0, 15, 0);
        }
        if (Player2ControllerMovementY < -.5)
        {
            Debug.Log("Player 1 Is Pressing W");
            Player2.GetComponent<Rigidbody>().velocity = new Vector3(0, -15, 0);
        }
    }
}
