/*
 * Starts a game and sends animation events to Aoi, then checks the player's animation state, where
 * the head looks, how thrown balls are reused, and when timed objects disappear.
 */
using UnityEngine;
using Xunit;

public class CharacterTests : Harness
{
    static PlayerScript Player { get { return VariableMgr.PlayerScript; } }
    /// <summary>
    /// The look-at point is read from Aoi's Animator after each wait.
    /// </summary>
    static Vector3 LookAt { get { return GameObject.Find("Aoi").GetComponent<Animator>().lookAtPosition; } }

    [Fact]
    public void AnimationEventsReachThePlayer()
    {
        StartGame();
        Run("send Aoi AnimationSit start");
        Assert.Equal(PlayerScript.AnimState.Sit, Player.NowAnim);
        // Any argument other than end keeps the Sit state, and only end returns the player to
        // Idle.
        Run("send Aoi AnimationSit other");
        Assert.Equal(PlayerScript.AnimState.Sit, Player.NowAnim);
        Run("send Aoi AnimationSit end");
        Assert.Equal(PlayerScript.AnimState.Idle, Player.NowAnim);
        Run("send Aoi AnimKiss start");
        Assert.Equal(PlayerScript.AnimState.Kiss, Player.NowAnim);
        Run("send Aoi StopAnimation");
        Assert.Equal(PlayerScript.AnimState.Idle, Player.NowAnim);

        Run("send Aoi ThrowAnimation");
        // After a throw WeponNo drops to 0, while before any throw it prints as 1, and the ball
        // appears at (0, 1.5, 0).
        Assert.Equal(0, Player.WeponNo);
        AssertAt(new Vector3(0f, 1.5f, 0f), GameObject.Find("Ball(Clone)").transform.position);
    }

    [Fact]
    public void HeadLooksAtCameraTargetAndFocus()
    {
        StartGame();
        Run("wait 0.5");
        Vector3 focus = new Vector3(0f, 1.5f, 1f);
        AssertAt(focus, LookAt);

        Run("send PoseButton OnPointerDown", "wait 0.2");
        // At 0.2 s the look point is still on its way from the focus toward (0, 1, -10).
        Assert.InRange(LookAt.z, -9f, 0.9f);
        Run("wait 0.4");
        AssertAt(new Vector3(0f, 1f, -10f), LookAt);

        // Released with the ball still in hand: back to the focus; thrown: the target.
        Run("send PoseButton OnPointerUp", "wait 0.6");
        AssertAt(focus, LookAt);
        Run("send Aoi ThrowAnimation", "wait 0.6");
        AssertAt(new Vector3(2f, 1f, 3f), LookAt);

        // Counting from the start of the game, the Target is gone after about 10 s, and the head
        // goes back to the focus.
        Run("wait 9");
        Assert.Null(GameObject.Find("Target"));
        AssertAt(focus, LookAt);
    }

    [Fact]
    public void ThrownBallGoesBackToThePoolAndIsReused()
    {
        StartGame();
        Run("send Aoi ThrowAnimation");
        GameObject ball = GameObject.Find("Ball(Clone)");
        Run("wait 2.9");
        Assert.True(ball.activeSelf);
        Run("wait 0.2");
        // Between 2.9 and 3.1 s after the throw the ball is deactivated, and Assert.True(ball)
        // shows that it was not destroyed.
        Assert.False(ball.activeSelf);
        Assert.True(ball);

        Run("send Aoi ThrowAnimation");
        // The next throw takes the same pooled ball instead of spawning a new one.
        Assert.Same(ball, GameObject.Find("Ball(Clone)"));
        Run("wait 2.9");
        Assert.True(ball.activeSelf);
        Run("wait 0.2");
        Assert.False(ball.activeSelf);
    }

    [Fact]
    public void TimedObjectsAreDestroyedAfterTheirTime()
    {
        StartGame();
        // The Effect spawned at 2 s still exists at 4.9 s and is gone at 5.1 s.
        Run("wait 2", "send Effect OnSpawn", "wait 2.9");
        Assert.NotNull(GameObject.Find("Effect"));
        Run("wait 0.2");
        Assert.Null(GameObject.Find("Effect"));

        // At 9.7 s after the start the Target still exists, and by 10.0 s it is gone.
        Run("wait 4.6");
        Assert.NotNull(GameObject.Find("Target"));
        Run("wait 0.3");
        Assert.Null(GameObject.Find("Target"));
    }
}
