/*
 * Sets up the player's camera rig on a body and checks several behaviours. The rig follows the
 * body, turns with the mouse, zooms through a scope and holds still after death. Artillery mode
 * drives the rig and can detach it. Rig is shared by both classes: it saves the role and puts a
 * camerafollow on a new avatar. It points the camerafollow at a body at (1,0,2) with a one-unit
 * height offset and gives it the player and zoom cameras and a scope object.
 */
using Photon.Pun;
using UnityEngine;
using Xunit;

public class CameraTests : SceneTest
{
    // The player's avatar, a camera rig that follows the robot's body; its PlayerView a child camera.
    internal static camerafollow Rig(int role, out GameObject scope)
    {
        Role(role);
        CharacterController body = new GameObject("Body").AddComponent<CharacterController>();
        body.transform.position = new Vector3(1, 0, 2);
        camerafollow view = Avatar().gameObject.AddComponent<camerafollow>();
        view.target = body.transform;
        view.offset = new Vector3(0, 1, 0);
        view.PlayerView = new GameObject("PlayerView").AddComponent<Camera>();
        view.PlayerView.transform.parent = view.transform;
        view.ZoomView = new GameObject("ZoomView").AddComponent<Camera>();
        Engine.Set(view, "Scope", scope = new GameObject("Scope"));
        return view;
    }

    [Fact]
    public void TheCameraFollowsItsTargetTurnedByTheMouseWithPitchHeld()
    {
        camerafollow view = Rig(0, out _);
        // A second camerafollow, flagged as icon and given the same target, checks the overhead
        // view.
        camerafollow icon = new GameObject("IconCamera").AddComponent<camerafollow>();
        icon.gameObject.AddComponent<PhotonView>();
        icon.icon = true;
        icon.target = view.target;
        Input.SetAxis("Mouse X", 10);
        Input.SetAxis("Mouse Y", -30);
        Engine.Frame();
        // The target at (1,0,2) plus the offset (0,1,0) gives (1,1,2). Mouse input of 10 and -30
        // in one frame ends at pitch 45 and yaw 20.
        Assert.Equal("(1.00, 1.00, 2.00)", view.transform.position.ToString());
        Assert.Equal("(45.00, 20.00, 0.00)", view.transform.eulerAngles.ToString());
        // The icon camera sits 12 above the target and looks straight down.
        Assert.Equal("(1.00, 12.00, 2.00)", icon.transform.position.ToString());
        Assert.Equal("(90.00, 0.00, 0.00)", icon.transform.eulerAngles.ToString());
    }

    [Fact]
    public void TheRightButtonStepsTheScopeAndRole3SitsHigher()
    {
        camerafollow view = Rig(3, out GameObject scope);
        Engine.Frame();
        Assert.False(scope.activeSelf);
        // For role 3 the player camera rides 0.2 above the rig.
        Assert.Equal(0.2f, view.PlayerView.transform.position.y - view.transform.position.y, 4);
        // Each right click steps the zoom field of view through 15, 10 and 7.5 with the scope
        // shown. A fourth click hides the scope.
        foreach (float fieldOfView in new[] { 15f, 10f, 7.5f })
        {
            Input.Press(KeyCode.Mouse1);
            Engine.Frame();
            Assert.Equal(fieldOfView, view.ZoomView.fieldOfView);
            Assert.True(scope.activeSelf);
        }
        Input.Press(KeyCode.Mouse1);
        Engine.Frame();
        Assert.False(scope.activeSelf);
    }

    [Fact]
    public void DeathHoldsTheCameraFiveSecondsThenRestores()
    {
        camerafollow view = Rig(0, out _);
        Engine.Frame();
        // youdedson runs with the avatar marked dead. The target is then moved away to see whether
        // the camera follows.
        view.GetComponent<AvatarCom>().ded = true;
        view.youdedson();
        view.target.position = new Vector3(5, 0, 5);
        // For just under five seconds the camera stays at (1,1,2).
        Engine.Run(4.9f);
        Assert.Equal("(1.00, 1.00, 2.00)", view.transform.position.ToString());
        Engine.Run(0.2f);
        // After five seconds HP is 200, not the 500 maxHP the helper sets, and the dead flag is
        // cleared.
        Assert.Equal(200, view.GetComponent<AvatarSetup>().HP);
        Assert.False(view.GetComponent<AvatarCom>().ded);
        Assert.Equal("(5.00, 1.00, 5.00)", view.transform.position.ToString());
    }
}

public class ArtilleryTests : SceneTest
{
    /// <summary>
    /// Adds movement at speed 5 that drives the rig's body, plus artillery mode. One frame then
    /// runs so their setup is done.
    /// </summary>
    static ArtilleryMode Artillery(int role)
    {
        camerafollow view = CameraTests.Rig(role, out _);
        Playermovement movement = view.gameObject.AddComponent<Playermovement>();
        movement.CC = view.target.GetComponent<CharacterController>();
        movement.movespeed = 5;
        ArtilleryMode artillery = view.gameObject.AddComponent<ArtilleryMode>();
        Engine.Frame();
        return artillery;
    }

    [Fact]
    public void TheAxesDriveTheBodyAlongTheHeadingAndGDetachesRole3()
    {
        ArtilleryMode artillery = Artillery(3);
        // One frame of Mouse X 45 turns the heading so that forward is +x. One second at speed 5
        // then carries the body from x 1 to x 6, with the rig one unit above.
        Input.SetAxis("Mouse X", 45);
        Engine.Frame();
        Input.SetAxis("Mouse X", 0);
        Input.SetAxis("Vertical", 1);
        Engine.Run(1);
        Assert.Equal("(6.00, 0.00, 2.00)", artillery.CS.target.position.ToString());
        Assert.Equal("(6.00, 1.00, 2.00)", artillery.transform.position.ToString());

        Input.SetAxis("Vertical", 0);
        // G detaches the mode, the movement and the camera together. While they are detached,
        // Horizontal turns the rig to a yaw of about 95 and leaves the body where it was.
        Input.Press(KeyCode.G);
        Engine.Frame();
        Assert.True(artillery.detached && artillery.PM.detached && artillery.CS.detached);
        Input.SetAxis("Horizontal", 1);
        Engine.Run(1);
        Assert.Equal("(6.00, 0.00, 2.00)", artillery.CS.target.position.ToString());
        Assert.Equal(95, artillery.transform.eulerAngles.y, 1);

        // A second G reattaches all three and zeroes the player camera's local rotation.
        Input.Press(KeyCode.G);
        Engine.Frame();
        Assert.False(artillery.detached || artillery.PM.detached || artillery.CS.detached);
        Assert.Equal("(0.00, 0.00, 0.00)", artillery.CS.PlayerView.transform.localEulerAngles.ToString());
    }

    [Fact]
    public void GDoesNothingForAnotherRole()
    {
        // Role 1 ignores G.
        ArtilleryMode artillery = Artillery(1);
        Input.Press(KeyCode.G);
        Engine.Frame();
        Assert.False(artillery.detached || artillery.PM.detached || artillery.CS.detached);
    }
}
