/*
 * Drives a computer-controlled paddle by chasing the tracked ball's height. Each frame the
 * paddle's Rigidbody gets a purely vertical velocity of 7 toward the ball, or none when the two
 * heights match exactly.
 */
using UnityEngine;

public class AIMovement : MonoBehaviour
{
    public int MoveSpeedY;
    public GameObject BallTrack;
    public GameObject AIPaddle;
    void Start()
    {
        // Start moves the object carrying this script to the origin, which need not be the paddle
        // that Update steers.
        transform.position = new Vector3(0f, 0f, 0f);
    }
    void Update()
    {
        // The speed is reset first so that equal heights leave the paddle still; with the ball at
        // y 2 and the paddle at y 3, the second test gives −7.
        MoveSpeedY = 0;
        if (BallTrack.gameObject.transform.position.y > AIPaddle.gameObject.transform.position.y)
        {
            MoveSpeedY = 7;
        }
        if (BallTrack.gameObject.transform.position.y < AIPaddle.gameObject.transform.position.y)
        {
            MoveSpeedY = -7;
        }
        AIPaddle.GetComponent<Rigidbody>().velocity = new Vector3(0, MoveSpeedY, 0);

    }
    void AIMove()
    {
        AIPaddle.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        if (BallTrack.gameObject.transform.position.y > AIPaddle.gameObject.transform.position.y)
        {
            AIPaddle.GetComponent<Rigidbody>().velocity = new Vector3(0, 5.7f, 0);
        }
        else if(BallTrack.gameObject.transform.position.y < AIPaddle.gameObject.transform.position.y)
        {
            
                AIPaddle.GetComponent<Rigidbody>().velocity = new Vector3(0, -5.7f, 0);
            
        }
    }
}
