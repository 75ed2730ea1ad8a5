/*
 * Checks the practice gun and target game. This covers firing along the camera, heat spent per
 * shot and regained over time, and firing with no heat. It also covers a fifteen-second round that
 * counts box hits against bullets and scores them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PracticeTests : SceneTest
{
    readonly Bullets gun;
    readonly lmao practice;
    readonly targetpractice box;

    public PracticeTests()
    {
        // lmao runs the practice round, and both the gun and the box report to it.
        practice = new GameObject("Practice").AddComponent<lmao>();
        practice.Star = new GameObject("Star");
        practice.Timer = new GameObject("Timer").AddComponent<Text>();
        gun = new GameObject("Gun").AddComponent<Bullets>();
        gun.bulletspeed = 20;
        gun.attackspeed = 10;
        gun.lul = practice;
        gun.slider = new GameObject("Heat").AddComponent<Slider>();
        gun.bulletsource = new GameObject("PlayerView").AddComponent<Camera>();
        // Camera yaw 90 sends bullets out along +x at bulletspeed 20.
        gun.bulletsource.transform.eulerAngles = new Vector3(0, 90, 0);
        box = new GameObject("Box").AddComponent<targetpractice>();
        box.ragne = 50;
        box.lul = practice;
        // A fixed seed makes the box's random moves repeat.
        Random.InitState(1);
        Engine.Frame();
    }

    static GameObject[] Fired(string tag) => GameObject.FindGameObjectsWithTag(tag);

    [Fact]
    public void TheButtonsFireAlongTheCameraAndHeatComesBack()
    {
        practice.StartGame();
        Input.Press(KeyCode.Mouse0);
        // Holding the button for 0.45 s fires four or five 17mm shots and locks the cursor. Each
        // shot costs 10 of the 240 heat and is counted in totalbullets.
        Engine.Run(0.45f);
        Input.Release(KeyCode.Mouse0);
        GameObject[] shots = Fired("bullets");
        Assert.InRange(shots.Length, 4, 5);
        Assert.All(shots, b => Assert.Equal("17mm(Clone)", b.name));
        Assert.Equal(20, shots[0].GetComponent<Rigidbody>().velocity.x, 3);
        Assert.Equal(240 - 10 * shots.Length, gun.cooldownLimit);
        Assert.Equal(shots.Length, practice.totalbullets);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

        // 0.6 s later, 40 heat is back and shown on the slider. After 3 more seconds heat is
        // capped at 240.
        Engine.Run(0.6f);
        Assert.Equal(240 - 10 * shots.Length + 40, gun.cooldownLimit);
        Assert.Equal(gun.cooldownLimit, gun.slider.value);
        Engine.Run(3);
        Assert.Equal(240, gun.cooldownLimit);

        // F fires a single 42mm round tagged bigbullets.
        Input.Press(KeyCode.F);
        Engine.Frame();
        Assert.Equal("42mm(Clone)", Fired("bigbullets").Single().name);
    }

    [Fact]
    public void WithNoHeatLeftOnlySpaceFires()
    {
        // With no heat, the mouse fires nothing. Space still fires and costs no heat, and the
        // cursor stays free.
        gun.cooldownLimit = 0;
        Input.Press(KeyCode.Mouse0);
        Engine.Frame();
        Assert.Empty(Fired("bullets"));
        Input.Press(KeyCode.Space);
        Engine.Frame();
        Assert.Single(Fired("bullets"));
        Assert.Equal(0, gun.cooldownLimit);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
    }

    [Fact]
    public void TargetPracticeCountsHitsForFifteenSecondsThenScores()
    {
        practice.StartGame();
        Assert.False(practice.Star.activeSelf);
        // Holding Space for 0.15 s fires two bullets. One box hit then moves the box.
        Input.Press(KeyCode.Space);
        Engine.Run(0.15f);
        Input.Release(KeyCode.Space);
        Vector3 before = box.transform.position;
        Hit(box, "17mm");
        Assert.NotEqual(before.ToString(), box.transform.position.ToString());

        Engine.Run(15);
        // One box hit from two bullets gives 50% accuracy and a score of 50 × 1. The star then
        // shows.
        Assert.Equal("0.0000\n Boxes hit: 1\n Bullets used:2\n Accuracy: 50% \n Score: (Accuracy * boxes hit) = 50", practice.Timer.text);
        Assert.True(practice.Star.activeSelf);
    }

    [Fact]
    public void AHitWhileNoPracticeRunsIsNotCounted()
    {
        // With no round started, a hit neither counts nor moves the box.
        Vector3 before = box.transform.position;
        Hit(box, "17mm");
        Assert.Equal(0, practice.boxhit);
        Assert.Equal(before.ToString(), box.transform.position.ToString());
    }
}
