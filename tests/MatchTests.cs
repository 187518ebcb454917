/*
 * Plays the match and endless scenes frame by frame with Loop.Frame, placing the ball or setting
 * velocities and input between frames, then checks scores, velocities, the collision sound and
 * scene loads. The constructor's Loop.Reset clears the static world before each test. Loop.Frame
 * calls Start on new scripts before physics and Update, so most tests play one frame before moving
 * the ball. Ball<T> finds the ball by the movement script on it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in's world is static, so the tests play one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MatchTests
{
    public MatchTests() => Loop.Reset();

    static GameObject Ball<T>() where T : MonoBehaviour => Object.FindObjectOfType<T>().gameObject;

    [Fact]
    public void TwoPlayerMatch_ScoresPastTheRightEdge_RecentresAndServesAfterThePause()
    {
        Scenes.Match();
        Loop.Frame();
        var ball = Ball<BallMovement>();
        // x = 17.5 lies past the right paddle at x = 15; after one frame the point must be scored
        // and the ball back at x = 0.
        ball.transform.position = new Vector3(17.5f, 0);
        Loop.Frame();

        Assert.Equal("1", Object.FindObjectOfType<ScoreBoard_Controller>().PlayerOneScoreText.text);
        Assert.Equal(0f, ball.transform.position.x);
        // 120 frames at 0.02 s is 2.4 s with the ball still stopped; after 10 more frames, about
        // 2.6 s, it must be moving at 8 in x in either direction.
        Loop.Run(120);
        Assert.Equal(0f, ball.GetComponent<Rigidbody>().velocity.x);
        Loop.Run(10);
        Assert.Equal(8f, System.Math.Abs(ball.GetComponent<Rigidbody>().velocity.x));
    }

    [Theory]
    [InlineData(17.5f, 2)]
    [InlineData(-17.5f, 3)]
    public void TwoPlayerMatch_SixthPointLoadsTheWinnersScene(float edge, int winnersScene)
    {
        Scenes.Match();
        Loop.Frame();
        var ball = Ball<BallMovement>();
        // loadedIndex stays -1 through five points and changes only at the end of the sixth
        // point's frame: 2 when the right edge is passed, 3 for the left.
        for (int point = 1; point <= 6; point++)
        {
            Assert.Equal(-1, SceneManager.loadedIndex);
            ball.transform.position = new Vector3(edge, 0);
            Loop.Frame();
        }
        Assert.Equal(winnersScene, SceneManager.loadedIndex);
    }

    [Fact]
    public void EndlessMatch_ScoresUntilTheFirstMiss_ThenGameOverShowsTheFinalScore()
    {
        Scenes.Endless();
        Loop.Frame();
        var ball = Ball<BallMovementEndless>();
        ball.transform.position = new Vector3(17.5f, 0);
        Loop.Frame();
        Assert.Equal("1", Object.FindObjectOfType<ScoreBoard_ControllerEndless>().PlayerOneScoreText.text);

        ball.transform.position = new Vector3(-17.5f, 0);
        Loop.Frame();
        // The miss loads index 5 at the end of that frame, and GameOver rebuilds the scene; the
        // next frame runs FinalScoreBoard's Start, and the final score then reads 1.
        Assert.Equal(5, SceneManager.loadedIndex);
        Loop.Frame();
        Assert.Equal("1", Object.FindObjectOfType<FinalScoreBoard>().Player1FinalScoreText.text);
    }

    [Fact]
    public void BorderBounce_TurnsTheBallBackAndPlaysTheCollisionSound()
    {
        Scenes.Match();
        Loop.Frame();
        var ball = Ball<BallMovement>();
        var body = ball.GetComponent<Rigidbody>();

        ball.transform.position = new Vector3(0, 8.9f);
        body.velocity = new Vector3(8, 8);
        Loop.Frame();
        // From y = 8.9 at velocity (8, 8), one step moves the ball by 0.16 to 9.06. That is 0.94
        // from the top border's centre, under the reach of 1 (0.5 + 0.5), so they overlap and the
        // bounce gives (22.5, -8).
        Assert.Equal((22.5f, -8f), (body.velocity.x, body.velocity.y));
        Assert.True(Object.FindObjectOfType<AudioSource>().isPlaying);

        ball.transform.position = new Vector3(0, -8.9f);
        body.velocity = new Vector3(-8, -8);
        Loop.Frame();
        Assert.Equal((-15f, 8f), (body.velocity.x, body.velocity.y));
    }

    /// <summary>
    /// The ball at ±14.3 moves 0.02 toward the paddle, ending 0.68 from its centre in x, under the
    /// reach of 0.75 (0.25 + 0.5). A centre hit comes back flat at speed 25, and a hit one unit off
    /// centre comes back at (±15, ±15).
    /// </summary>
    [Theory]
    [InlineData(-14.3f, 0f, 25f, 0f)]
    [InlineData(-14.3f, -1f, 15f, 15f)]
    [InlineData(14.3f, 1f, -15f, -15f)]
    public void PaddleBounce_ReturnsTheBallFlatOnlyNearThePaddlesCentre(float x, float y, float vx, float vy)
    {
        Scenes.Match();
        Loop.Frame();
        var ball = Ball<BallMovement>();
        var body = ball.GetComponent<Rigidbody>();
        ball.transform.position = new Vector3(x, y);
        // A velocity of 1 toward the nearer paddle moves the ball only 0.02 in the frame, enough
        // to reach the overlap.
        body.velocity = new Vector3(-System.Math.Sign(x), 0);
        Loop.Frame();

        Assert.Equal((vx, vy), (body.velocity.x, body.velocity.y));
        Assert.True(Object.FindObjectOfType<AudioSource>().isPlaying);
    }

    [Fact]
    public void PaddleInput_SticksPastTheDeadZoneOverrideKeys_AndPaddlesStopWhenReleased()
    {
        Scenes.Match();
        var input = Object.FindObjectOfType<player_input_controller>();
        Input.held.UnionWith(new[] { KeyCode.W, KeyCode.UpArrow });
        Input.axes["Player2JoyVertical"] = -1f;
        Loop.Frame();
        // Both key sets are held, yet Paddle2 gets -15 from its stick at -1, while Paddle1 moves
        // up at 15.
        Assert.Equal(15f, input.Player1.GetComponent<Rigidbody>().velocity.y);
        Assert.Equal(-15f, input.Player2.GetComponent<Rigidbody>().velocity.y);

        Input.held.Clear();
        Input.held.Add(KeyCode.S);
        Input.axes["Player1JoyVertical"] = 0.4f;
        Input.axes["Player2JoyVertical"] = 0f;
        Loop.Frame();
        // A stick value of 0.4 counts as inside the dead zone, so S moves Paddle1 at -15; Paddle2,
        // with no key and its stick at 0, stops.
        Assert.Equal(-15f, input.Player1.GetComponent<Rigidbody>().velocity.y);
        Assert.Equal(0f, input.Player2.GetComponent<Rigidbody>().velocity.y);

        Loop.Reset();
        Scenes.Endless();
        var endless = Object.FindObjectOfType<player_input_controllerEndless>();
        Input.held.Add(KeyCode.W);
        Input.axes["Player1JoyVertical"] = -1f;
        Loop.Frame();
        // In the endless scene too, the stick at -1 outweighs the held W.
        Assert.Equal(-15f, endless.Player1.GetComponent<Rigidbody>().velocity.y);
    }

    [Theory]
    [InlineData(3f, 7f)]
    [InlineData(-3f, -7f)]
    [InlineData(0f, 0f)]
    public void AIPaddle_ChasesTheBallsHeight(float ballY, float paddleSpeed)
    {
        Scenes.Endless();
        Loop.Frame();
        Ball<BallMovementEndless>().transform.position = new Vector3(0, ballY);
        Loop.Frame();

        // The AI paddle, level with the ball's start at y = 0, moves at 7 toward a ball placed 3
        // above or below it and stays still for a ball level with it.
        Assert.Equal(paddleSpeed, Object.FindObjectOfType<AIMovement>().AIPaddle.GetComponent<Rigidbody>().velocity.y);
    }
}
