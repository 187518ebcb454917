using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part of each scene: creates its objects, adds the scripts from src/ and hands
/// them their public fields. State tells the scene's state in one line.
/// </summary>
public static class Scenes
{
    public static readonly Dictionary<string, Action> ByName = new Dictionary<string, Action>
    {
        ["match"] = Match, ["endless"] = Endless, ["platform"] = Platform, ["menu"] = Menu,
    };

    /// <summary>
    /// Null until a builder runs; each builder, including those run on a scene load, overwrites it,
    /// so it describes the scene built last.
    /// </summary>
    public static Func<string> State;

    public static void Match()
    {
        var (paddle1, paddle2) = Field();
        var board = new GameObject("ScoreBoard").AddComponent<ScoreBoard_Controller>();
        board.PlayerOneScoreText = Text("PlayerOneScore");
        board.PlayerTwoScoreText = Text("PlayerTwoScore");
        var ball = Box("Ball", 0, 0, 1, 1);
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<BallMovement>();
        var input = new GameObject("Input").AddComponent<player_input_controller>();
        input.Player1 = paddle1;
        input.Player2 = paddle2;
        // SceneManager.EndFrame has already destroyed the match's objects before these run, so the
        // winners' scenes only swap State to a fixed message.
        SceneManager.scenes[2] = () => State = () => "player one wins";
        SceneManager.scenes[3] = () => State = () => "player two wins";
        // The closure captures the objects, not their values, so each call reads the current
        // positions and texts; positions print with two decimals through Vector3.ToString.
        State = () => $"ball {ball.transform.position} paddles {paddle1.transform.position.y:0.00} {paddle2.transform.position.y:0.00}"
            + $" score {board.PlayerOneScoreText.text} {board.PlayerTwoScoreText.text}";
    }

    public static void Endless()
    {
        var (paddle1, paddle2) = Field();
        var board = new GameObject("ScoreBoard").AddComponent<ScoreBoard_ControllerEndless>();
        board.PlayerOneScoreText = Text("PlayerOneScore");
        var ball = Box("Ball", 0, 0, 1, 1);
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<BallMovementEndless>();
        new GameObject("Input").AddComponent<player_input_controllerEndless>().Player1 = paddle1;
        var ai = new GameObject("AI").AddComponent<AIMovement>();
        ai.BallTrack = ball;
        ai.AIPaddle = paddle2;
        // Build index 5 is the game-over scene that the endless scripts load on a miss (the tests
        // expect 5).
        SceneManager.scenes[5] = GameOver;
        State = () => $"ball {ball.transform.position} paddles {paddle1.transform.position.y:0.00} {paddle2.transform.position.y:0.00}"
            + $" score {board.PlayerOneScoreText.text}";
    }

    public static void GameOver()
    {
        var board = new GameObject("FinalScoreBoard").AddComponent<FinalScoreBoard>();
        board.Player1FinalScoreText = Text("FinalScore");
        State = () => $"game over, final score {board.Player1FinalScoreText.text}";
    }

    public static void Platform()
    {
        // The ground is 1 tall and centred at y = -1.5, so its top is at y = -1, and a 2-tall
        // character controller standing on it has its position at y = 0 (top + height / 2); it is
        // 30 wide, so it ends at x = ±15.
        Box("Ground", 0, -1.5f, 30, 1);
        var player = new GameObject("Player");
        player.AddComponent<CharacterController>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<Character_Control>().Player = player;
        var camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 1, -5);
        // The camera starts at (0, 1, -5), five units behind the player's start.
        camera.AddComponent<FollowPlayer>().player = player.transform;
        State = () => $"player {player.transform.position} camera {camera.transform.position}";
    }

    public static void Menu()
    {
        var eventSystem = new GameObject("EventSystem").AddComponent<EventSystem>();
        var menu = new GameObject("Menu").AddComponent<ZBlastGuiManager>();
        menu.eventSystem = eventSystem;
        menu.selectedObject = new GameObject("PlayButton");
        // With nothing selected, the state prints "none" instead of failing on a null object.
        State = () => $"selected {eventSystem.currentSelectedGameObject?.name ?? "none"}";
    }

    /// <summary>The paddles, borders and collision sound that both matches play on.</summary>
    static (GameObject, GameObject) Field()
    {
        // Paddles sit at x = ±15, 0.5 wide and 4 tall, with bodies so Physics.Step moves them by
        // their velocity and checks them against other boxes. The borders at y = ±10 have no body,
        // so they only ever collide with something that does.
        var paddle1 = Box("Paddle1", -15, 0, 0.5f, 4);
        paddle1.AddComponent<Rigidbody>();
        var paddle2 = Box("Paddle2", 15, 0, 0.5f, 4);
        paddle2.AddComponent<Rigidbody>();
        Box("TopBorder", 0, 10, 40, 1);
        Box("BottomBorder", 0, -10, 40, 1);
        var sound = new GameObject("Audio");
        // The audio manager is handed the AudioSource on its own object.
        sound.AddComponent<audioManager>().PongCollisionSound = sound.AddComponent<AudioSource>();
        return (paddle1, paddle2);
    }

    /// <summary>An object named and tagged tag, holding a width × height box at (x, y).</summary>
    static GameObject Box(string tag, float x, float y, float width, float height)
    {
        // Both the name and the tag are set to the tag argument.
        var o = new GameObject(tag) { tag = tag };
        o.transform.position = new Vector3(x, y);
        // Depth 1 keeps every box overlapping in z, since all objects sit at z = 0.
        o.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
        return o;
    }

    static Text Text(string name)
    {
        var text = new GameObject(name).AddComponent<Text>();
        // Score texts start at "0"; one point makes them "1" in the tests.
        text.text = "0";
        return text;
    }
}
