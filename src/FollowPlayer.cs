using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public Transform player;
    public float walkingDistance = 10.0f; //Distance within which the player is followed
    public float smoothTime = 10.0f; //Smoothtime for the camera to move and not be choppy
    private Vector3 smoothVelocity = Vector3.zero;

    // Update is called once per frame
    void Update()
    {
        float playerDistance = Vector3.Distance(transform.position, player.position);

        // Moves only while the player is within walkingDistance. Once farther away it stops and
        // never catches up by itself.
        if (playerDistance < walkingDistance)
        {
            // smoothTime is roughly the seconds taken to reach the target, so 10 gives a slow
            // drift.
            transform.position = Vector3.SmoothDamp(transform.position, player.position, ref smoothVelocity, smoothTime);
        }
    }
}
