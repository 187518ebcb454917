/*
 * Runs the ball of a two-player Pong round. After a 2.5-second pause the ball launches diagonally
 * at 8 units per axis, and each wall or paddle hit plays a collision sound and replaces its
 * velocity. Leaving past x = ±17 credits the opposite side through ScoreBoard_Controller.instance,
 * recentres and stops the ball, and starts the pause again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallMovement : MonoBehaviour
{
    /// <summary>
    /// Cached in Start and shared by Update, LaunchBall and the collision handler.
    /// </summary>
    Rigidbody rb;
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        StartCoroutine(Pause());
    }

    void Update()
    {
        // Passing the left edge scores for player two; the restarted pause holds the ball at rest
        // on the origin for 2.5 seconds before it relaunches.
        if (transform.position.x < -17f)
        {
            transform.position = Vector3.zero;
            ScoreBoard_Controller.instance.PlayerTwoScoredAPoint();
            rb.velocity = Vector3.zero;
            StartCoroutine(Pause());
        }

        if (transform.position.x > 17f)
        {
            transform.position =  Vector3.zero;
            rb.velocity = Vector3.zero;
            ScoreBoard_Controller.instance.PlayerOneScoredAPoint();
            StartCoroutine(Pause());
        }
    }
    void LaunchBall()
    {
        // With integer arguments the upper bound is exclusive, so each axis draws 0 or 1; the draw
        // (0, 1) gives a launch velocity of (−8, 8, 0).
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
        // The time is logged before and after the wait, so the two entries come 2.5 seconds apart.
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
            // Only the sign of x survives and is set to a magnitude of 15; an x of exactly zero
            // stays zero.
            float horizontalSpeed = 0f;

            if (rb.velocity.x > 0)
            {
                horizontalSpeed = 15f;
            }
            if (rb.velocity.x < 0)
            {
                horizontalSpeed = -15f;
            }
            // Off the top wall x is scaled by 1.5, so a leftward ball leaves at −22.5, and y is
            // forced down to −8.
            rb.velocity = new Vector3(horizontalSpeed * 1.5f, -8, 0);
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
            // Off the bottom wall x stays at ±15 unscaled and y is forced up to 8.
            rb.velocity = new Vector3(horizontalSpeed, 8, 0);
        }
        if (hit.gameObject.tag == "Paddle1")
        {
            Debug.Log("hit Player 1");
            FindObjectOfType<audioManager>().PongCollision();
            // A hit within 0.1 of the paddle's centre height keeps this straight return at 25.
            // With the ball at y 1.0 and the paddle at y 1.5, the offset is −0.5, which gives (15,
            // 15).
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
            // Mirrors the first paddle with negative x, sending the ball back toward the left
            // side.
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
