/*
 * Checks scripted motion: a ball pushed by keys relative to its camera, and a body orbiting a
 * point while two parts tilt opposite ways. Also checks that a name tag takes a view id in a fixed
 * range, and that a zone logs only for networked objects when this client is master.
 */
using System;
using System.IO;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using Xunit;

public class MovementTests : SceneTest
{
    [Fact]
    public void KeysPushAlongTheCameraPTurnsAboutAndSpaceHops()
    {
        moving mover = new GameObject("Ball").AddComponent<moving>();
        mover.rb = mover.gameObject.AddComponent<Rigidbody>();
        mover.muti = 1000;
        mover.Camdirect = new GameObject("Camera").AddComponent<Camera>();
        // The camera faces yaw 90, so its forward is +x and its right is -z. W held for a second
        // moves the ball 0.4 along x, then D moves it 0.4 along -z.
        mover.Camdirect.transform.eulerAngles = new Vector3(0, 90, 0);
        Input.Press(KeyCode.W);
        Engine.Run(1);
        Input.Release(KeyCode.W);
        Assert.Equal("(0.40, 0.00, 0.00)", mover.transform.position.ToString());
        Input.Press(KeyCode.D);
        Engine.Run(1);
        Input.Release(KeyCode.D);
        Assert.Equal("(0.40, 0.00, -0.40)", mover.transform.position.ToString());

        // P turns the ball to yaw 180, and Space lifts it by 0.04 per physics frame.
        Input.Press(KeyCode.P);
        Input.Press(KeyCode.Space);
        Engine.Frame(0.01f); // a frame with no physics step: the keys are still taken at the next one
        Engine.Frame(0.01f);
        Assert.Equal(180, mover.transform.eulerAngles.y, 2);
        Assert.Equal(0.04f, mover.transform.position.y, 4);
        Engine.Frame();
        Assert.Equal(0.08f, mover.transform.position.y, 4);
    }

    [Fact]
    public void SceneryOrbitsItsTargetAndSpinsToAndFro()
    {
        rotatearound orbiter = new GameObject("Moon").AddComponent<rotatearound>();
        orbiter.torot = new GameObject("Planet");
        orbiter.torot.transform.position = new Vector3(1, 0, 0);
        orbiter.transform.position = new Vector3(2, 0, 0);
        // Speed 90 for one second is a quarter turn, so the radius-one orbit from (2,0,0) about
        // (1,0,0) ends at (1,0,1).
        orbiter.speed = 90;
        orbiter.rotax = 2;
        spinbit front = new GameObject("Front").AddComponent<spinbit>();
        front.FrontorBack = true;
        spinbit back = new GameObject("Back").AddComponent<spinbit>();
        Engine.Run(1);
        Assert.Equal("(1.00, 0.00, 1.00)", orbiter.transform.position.ToString());
        // The front part tilts to an x angle between 10 and 90 degrees. The back part goes to
        // between 270 and 350, which is 10 to 90 the other way.
        Assert.InRange(front.transform.eulerAngles.x, 10, 90);
        Assert.InRange(back.transform.eulerAngles.x, 270, 350);
    }

    [Fact]
    public void ANameTagTakesAViewIdFrom350To449()
    {
        GameObject tag = new GameObject("NameTag");
        tag.AddComponent<TextMesh>();
        PhotonView view = tag.AddComponent<PhotonView>();
        tag.AddComponent<EnemyNumberCoutner>();
        Engine.Frame();
        // The tag is expected to end up with a ViewID from 350 to 449 after one frame.
        Assert.InRange(view.ViewID, 350, 449);
    }

    [Fact]
    public void TheMasterClientLogsYeetWhenANetworkedObjectEnters()
    {
        ontriggerenter zone = new GameObject("Zone").AddComponent<ontriggerenter>();
        Collider networked = new GameObject("Robot").AddComponent<Collider>();
        networked.gameObject.AddComponent<PhotonView>();
        Collider plain = new GameObject("Crate").AddComponent<Collider>();
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        // Console output is redirected to capture the log and restored in finally, so later tests
        // print normally.
        try
        {
            // Before connecting, a networked collider logs nothing.
            Send(zone, "OnTriggerEnter", networked);
            // Creating the room makes this client master. After that, a collider without a
            // PhotonView still logs nothing, and a networked one logs Yeet.
            PhotonNetwork.ConnectUsingSettings();
            PhotonNetwork.CreateRoom("Arena", new RoomOptions());
            Send(zone, "OnTriggerEnter", plain);
            Assert.Equal("", log.ToString());
            Send(zone, "OnTriggerEnter", networked);
        }
        finally { Console.SetOut(console); }
        Assert.Equal("Yeet", log.ToString().Trim());
    }
}
