/*
 * Runs the ball in endless mode against one player. It launches diagonally after a 2.5-second
 * pause and rebounds off walls and paddles with fixed velocities and a sound. Crossing the left
 * edge at x = −17 reports a computer point, and crossing the right edge at x = 17 reports a player
 * point. Both go through ScoreBoard_ControllerEndless.instance, and Start also clears the player's
 * score there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallMovementEndless : MonoBehaviour
{
    /// <summary>
    /// Set in Start and used by every later velocity change.
    /// </summary>
    Rigidbody rb;
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        StartCoroutine(Pause());
        ScoreBoard_ControllerEndless.instance.ResetScore();
    }

    void Update()
    {
        // A left-edge exit calls the computer-point handler, which loads another scene; the lines
        // after it recentre, stop and relaunch the ball.
        if (transform.position.x < -17f)
        {
            transform.position = Vector3.zero;
            ScoreBoard_ControllerEndless.instance.AIScoredAPointWin();
            rb.velocity = Vector3.zero;
            StartCoroutine(Pause());
        }

        // A right-edge exit adds a player point, then the ball waits at the origin for 2.5 seconds
        // before launching again.
        if (transform.position.x > 17f)
        {
            transform.position = Vector3.zero;
            rb.velocity = Vector3.zero;
            ScoreBoard_ControllerEndless.instance.PlayerOneScoredAPoint();
            StartCoroutine(Pause());
        }
    }

    void LaunchBall()
    {
        // Each draw is 0 or 1 because the integer upper bound is exclusive; the draw (1, 0) gives
        // a launch velocity of (8, −8, 0).
        int horizontalLaunchPos = Random.Range(0, 2);
        int verticalLaunchPos = Random.Range(0, 2);

        Vector3 velocity = new Vector3();

        if (horizontalLaunchPos == 0)
        {
            velocity.x = -8;
        }
        if (horizontalLaunchPos == 1)
        {
            velocity.x = 8;
        }
        if (verticalLaunchPos == 0)
        {
            velocity.y = -8;
        }
        if (verticalLaunchPos == 1)
        {
            velocity.y = 8;
        }
        rb.velocity = velocity;
    }

    IEnumerator Pause()
    {
        // The two log entries bracket the wait and differ by 2.5 seconds.
        Debug.Log(Time.time);
        yield return new WaitForSeconds(2.5f);
        LaunchBall();
        Debug.Log(Time.time);
    }
    void OnCollisionEnter(Collision hit)
    {
        if (hit.gameObject.tag == "TopBorder")
        {
            Debug.Log("hit Top Border");
            FindObjectOfType<audioManager>().PongCollision();
            // Keeps only the direction of x at a magnitude of 15; a ball moving with x exactly 0
            // keeps 0.
            float horizontalSpeed = 0f;

            if (rb.velocity.x > 0)
            {
                horizontalSpeed = 15f;
            }
            if (rb.velocity.x < 0)
            {
                horizontalSpeed = -15f;
            }
            // Top-wall rebound: x is scaled by 1.5, so a rightward ball leaves at 22.5, and y is
            // fixed at −8.
            rb.velocity = new Vector3(horizontalSpeed*1.5f, -8, 0);
        }
        if (hit.gameObject.tag == "BottomBorder")
        {
            Debug.Log("hit Bottom Border");
            FindObjectOfType<audioManager>().PongCollision();
            float horizontalSpeed = 0f;

            if (rb.velocity.x > 0)
            {
                horizontalSpeed = 15f;
            }
            if (rb.velocity.x < 0)
            {
                horizontalSpeed = -15f;
            }
            // Bottom-wall rebound: x stays ±15 and y is fixed at 8.
            rb.velocity = new Vector3(horizontalSpeed, 8, 0);
        }
       if (hit.gameObject.tag == "Paddle1")
        {
            Debug.Log("hit Player 1");
            FindObjectOfType<audioManager>().PongCollision();
            // A centred hit, within ±0.1 of the paddle's height, keeps this flat return at 25.
            // With the ball at y 2.0 and the paddle at y 1.0, the offset is 1.0, which gives (15,
            // −15).
            rb.velocity = new Vector3(25, 0, 0);

            if (transform.position.y - hit.gameObject.transform.position.y < -0.1)
            {
                rb.velocity = new Vector3(15, 15, 0);
            }
            if (transform.position.y - hit.gameObject.transform.position.y > 0.1)
            {
                rb.velocity = new Vector3(15, -15, 0);
            }
        }
        if (hit.gameObject.tag == "Paddle2")
        {
            Debug.Log("hit Player 2");
            FindObjectOfType<audioManager>().PongCollision();
            // Same rule as the first paddle with x negated, so the ball heads left.
            rb.velocity = new Vector3(-25, 0, 0);

            if (transform.position.y - hit.gameObject.transform.position.y < -0.1)
            {
                rb.velocity = new Vector3(-15, 15, 0);
            }
            if (transform.position.y - hit.gameObject.transform.position.y > 0.1)
            {
                rb.velocity = new Vector3(-15, -15, 0);
            }
        }
    }
}
