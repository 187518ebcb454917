using UnityEngine;

public class audioManager : MonoBehaviour
{
    // The scene hands in the source that holds the collision clip.
    public AudioSource PongCollisionSound;

    public void PongCollision()
    {
        PongCollisionSound.Play();
    }
}
