/*
 * Tracks the player's points in endless mode and refreshes the score text every frame as well as
 * on each point. A single computer point ends the run. The ball reaches it through the static
 * instance set in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ScoreBoard_ControllerEndless : MonoBehaviour
{
    public static ScoreBoard_ControllerEndless instance;

    public Text PlayerOneScoreText;
    public int PlayerOneScore;
    public int AIScore;

    private void Start()
    {
        instance = this;
    }
    void Update()
    {
        finalscore();
    }

    public void PlayerOneScoredAPoint()
    {
        PlayerOneScore++;
        PlayerOneScoreText.text = PlayerOneScore.ToString();
        
    }
    public void AIScoredAPointWin()
    {
        AIScore++;

        // AIScore is at least 1 after the increment, so the first computer point loads scene 5.
        if (AIScore > 0) { SceneManager.LoadScene(5); }
    }
    public void ResetScore()
    {
        PlayerOneScore = 0;
    }
    public void finalscore()
    {
        PlayerOneScoreText.text = PlayerOneScore.ToString();
    }
}
