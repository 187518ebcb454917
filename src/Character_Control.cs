/*
 * Moves a CharacterController-driven figure sideways at 5 units per second from A/D or a joystick
 * axis, with gravity and a Space-key jump. Each frame MoveScript chooses the horizontal speed
 * first. JumpScript then combines it with the vertical velocity and makes the frame's single Move
 * call.
 */
using UnityEngine;

public class Character_Control : MonoBehaviour
{
    private CharacterController controller;
    public GameObject Player;
    public float PlayerControllerMovementX;
    private float verticalVelocity;
    private float Controller_Velocity;
    public float horizontalVel;
    /// <summary>
    /// Gravity removes 25 units per second from the vertical speed each second, so a jump that
    /// starts at 10 peaks after about 0.4 seconds.
    /// </summary>
    private float gravity = 25.0f;
    private float jumpforce = 10.0f;
    void Start()
    {
        controller = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        MoveScript();
        JumpScript();
      
    }
    private void JumpScript()
    {
        if (controller.isGrounded)
        {
            Debug.Log("player Can Jump");
            // While grounded, a small downward speed keeps the controller pressed to the floor so
            // the grounded test still holds next frame; at 60 fps this is about −0.42.
            verticalVelocity = -gravity * Time.deltaTime;
            if (Input.GetKeyDown(KeyCode.Space))
            {
                verticalVelocity = jumpforce;
            }
        }
        else
        {
            verticalVelocity -= gravity * Time.deltaTime;
        }
        Vector3 vel = new Vector3(horizontalVel, verticalVelocity);
        // Multiplying by the frame time turns the per-second velocity into this frame's
        // displacement.
        controller.Move(vel * Time.deltaTime);
    }
    private void MoveScript()
    {
        horizontalVel = 0;
        Player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        PlayerControllerMovementX = Input.GetAxis("Player1JoyHorizontal");
        if (Input.GetKey(KeyCode.D))
        {
            Debug.Log("Player 1 Is Pressing D");
            horizontalVel = 5;
        }
        else if (Input.GetKey(KeyCode.A))
        {
            Debug.Log("Player 1 Is Pressing A");
            horizontalVel = -5;
        }
        // The stick is checked after the keys, so a tilt beyond ±0.5 overrides them; holding A
        // with the stick at 0.8 gives 5.
        if (PlayerControllerMovementX > .5)
        {
            Debug.Log("Player 1 Is Pressing up");
            horizontalVel = 5;
        }
        if (PlayerControllerMovementX < -.5)
        {
            Debug.Log("Player 1 Is Pressing Down");
            horizontalVel = -5;
        }
        // Below y = −26 this object is moved back to the origin, at rest. The controller keeps its own
        // position, so it is turned off for the move and takes the new one when turned back on.
        if(Player.transform.position.y < -26)
        {
            controller.enabled = false;
            transform.position = Vector3.zero;
            controller.enabled = true;
            verticalVelocity = 0;
        }
    }
}
