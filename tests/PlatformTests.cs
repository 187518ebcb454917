/*
 * Plays the platform and menu scenes, holding keys and axes for runs of frames, and checks the
 * character's walk, jump and return after a fall, how far the camera will follow, and the menu's
 * first d-pad selection. Each test starts from Loop.Reset.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class PlatformTests
{
    public PlatformTests() => Loop.Reset();

    [Fact]
    public void PlatformCharacter_Walks_JumpsOnlyFromTheGround_AndComesBackAfterAFall()
    {
        Scenes.Platform();
        var player = Object.FindObjectOfType<Character_Control>().transform;
        Loop.Run(2);
        Input.held.Add(KeyCode.D);
        Loop.Run(10);
        // Ten frames of D cover 1 unit in x, which is 5 units per second at 0.02 s a frame.
        Assert.Equal(1f, player.position.x, 3);

        Input.held.Clear();
        float peak = 0;
        for (int frame = 0; frame < 60; frame++)
        {
            // Space is pressed on the ground, then again in the air.
            if (frame == 0 || frame == 5) Input.held.Add(KeyCode.Space); else Input.held.Clear();
            Loop.Frame();
            peak = System.Math.Max(peak, player.position.y);
        }
        // The peak stays between 1.8 and 2.1 above the standing height, so the second press in the
        // air adds nothing; after 60 frames (1.2 s) the character is back on the ground at y = 0.
        Assert.InRange(peak, 1.8f, 2.1f);
        Assert.Equal(0f, player.position.y, 3);

        player.position = new Vector3(20, 0);
        Loop.Run(100);
        // x = 20 is past the ground's end at x = 15, so the character falls, and within 100 frames
        // it is back at (0, 0).
        Assert.Equal((0f, 0f), (player.position.x, player.position.y));
    }

    [Fact]
    public void Camera_FollowsThePlayerOnlyWithinWalkingDistance()
    {
        Scenes.Platform();
        var camera = Object.FindObjectOfType<FollowPlayer>().transform;
        var player = Object.FindObjectOfType<Character_Control>().transform;
        Loop.Run(50);
        // The camera starts at z = -5 and has moved toward the player by more than 0.1 after 50
        // frames.
        Assert.True(camera.position.z > -4.9f);

        player.position = new Vector3(0, 0, 30);
        var left = camera.position;
        Loop.Frame();
        // With the player 30 away, the camera's z is left unchanged.
        Assert.Equal(left.z, camera.position.z);
    }

    [Theory]
    [InlineData("Player1JoyDpadY")]
    [InlineData("Player1JoyDpadX")]
    public void Menu_OnlyTheFirstDpadPressSelectsTheButton(string dpadAxis)
    {
        Scenes.Menu();
        var eventSystem = Object.FindObjectOfType<EventSystem>();
        Loop.Run(5);
        Assert.Null(eventSystem.currentSelectedGameObject);

        Input.axes[dpadAxis] = -1f;
        Loop.Frame();
        // Five frames without input select nothing; a d-pad value of -1 on either axis selects
        // PlayButton on the next frame.
        Assert.Equal("PlayButton", eventSystem.currentSelectedGameObject.name);

        // Later presses are left to the event system.
        eventSystem.SetSelectedGameObject(null);
        Loop.Frame();
        // The axis is still held at -1, yet the cleared selection stays empty.
        Assert.Null(eventSystem.currentSelectedGameObject);
    }
}
