/*
 * Copies the endless-mode player score once at start and shows it in a text field every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class FinalScoreBoard : MonoBehaviour
{
    public Text Player1FinalScoreText;
    public int Player1FinalScore;

    private void Start()
    {
        Player1FinalScore = ScoreBoard_ControllerEndless.instance.PlayerOneScore;
    }

    void Update()
    {
        Player1FinalScoreText.text = Player1FinalScore.ToString();
    }
}
