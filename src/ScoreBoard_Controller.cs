/*
 * Holds both players' scores for the two-player match, writes each new total to its on-screen
 * text, and loads another scene once a side passes five. Ball code reaches it through the static
 * instance assigned in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ScoreBoard_Controller : MonoBehaviour
{
    public static ScoreBoard_Controller instance;

    public Text PlayerOneScoreText;
    public Text PlayerTwoScoreText;

    public int PlayerOneScore;
    public int PlayerTwoScore;

    private void Start()
    {
        instance = this;
        PlayerOneScore = PlayerTwoScore = 0;
    }
    void Update()
    {
        
    }

    public void PlayerOneScoredAPoint()
    {
        PlayerOneScore++;
        PlayerOneScoreText.text = PlayerOneScore.ToString();
        // The test is for more than five, so the sixth point ends the match: scene 2 for player
        // one, scene 3 for player two.
        if (PlayerOneScore > 5){ SceneManager.LoadScene(2); }
    }
    public void PlayerTwoScoredAPoint()
    {
        PlayerTwoScore++;
        PlayerTwoScoreText.text = PlayerTwoScore.ToString();
        if (PlayerTwoScore > 5) { SceneManager.LoadScene(3); }
    }

}
