/*
 * Builds a sentry body with its health text and a detection range. Checks that it fires on enemies
 * in range while it patrols, ignores its own team and stops firing when enemies leave. Also checks
 * that it stops moving and firing once hits bring its health to zero.
 */
using System.Linq;
using Photon.Pun;
using UnityEngine;
using Xunit;

public class SentryTests : SceneTest
{
    readonly betterrailscript sentry;
    readonly TextMesh health;
    readonly sentry_detection range;

    public SentryTests()
    {
        GameObject body = new GameObject("Sentry");
        body.AddComponent<PhotonView>();
        body.AddComponent<CharacterController>();
        body.AddComponent<railspherecombat>();
        sentry = body.AddComponent<betterrailscript>();
        sentry.bulletorg = new GameObject("Barrel").transform;
        sentry.bulletorg.parent = body.transform;
        health = new GameObject("Health").AddComponent<TextMesh>();
        health.transform.parent = body.transform;
        health.gameObject.AddComponent<railspheretextbar>();
        range = new GameObject("Range").AddComponent<sentry_detection>();
        // The range is tied to the sentry body through its private Sentry field.
        Engine.Set(range, "Sentry", body);
        Engine.Frame();
    }

    AvatarCom Enters(int team, float z)
    {
        AvatarCom avatar = Avatar(team);
        // Avatars stand at x -1, height 1.4 and the given depth. They are announced to the range
        // as Unity would announce them on entering.
        avatar.transform.position = new Vector3(-1, 1.4f, z);
        Send(range, "OnTriggerEnter", avatar);
        return avatar;
    }

    static GameObject[] Shots() => GameObject.FindGameObjectsWithTag("railspherebullets");

    [Fact]
    public void TheNearestEnemyInRangeIsFiredOnWhileTheSentryPatrols()
    {
        AvatarCom near = Enters(1, 0);
        Enters(1, -13);
        // Two enemies in range give two shots of AD 10 within 0.04 s, moving toward -z faster than
        // 10, and four shots by 0.19 s.
        Engine.Run(0.04f);
        GameObject[] shots = Shots();
        Assert.Equal(2, shots.Length);
        Assert.All(shots, s => Assert.Equal(10, s.GetComponent<bulletinfo>().AD));
        Assert.All(shots, s => Assert.True(s.GetComponent<Rigidbody>().velocity.z < -10));
        Engine.Run(0.15f);
        Assert.Equal(4, Shots().Length);

        Vector3 before = sentry.transform.position;
        // Over half a second the sentry moves along x, staying between -3.1 and 0.22, and ends at
        // height 1.40 and depth -10.94.
        Engine.Run(0.5f);
        Vector3 after = sentry.transform.position;
        Assert.NotEqual(before.x, after.x);
        Assert.InRange(after.x, -3.1f, 0.22f);
        Assert.Equal("(1.40, -10.94)", $"({after.y:F2}, {after.z:F2})");

        // A destroyed avatar drops out of the range's list within 0.2 s, which leaves one.
        Object.Destroy(near.gameObject);
        Engine.Run(0.2f);
        Assert.Single(range.Players);
    }

    [Fact]
    public void ItsOwnTeamIsNotFiredOnAndLeavingStopsTheFire()
    {
        // A team 0 avatar draws no fire, while a team 1 avatar does until it leaves.
        Enters(0, -13);
        Engine.Run(0.2f);
        Assert.Empty(Shots());
        AvatarCom enemy = Enters(1, -13);
        Engine.Run(0.04f);
        Assert.Equal(2, Shots().Length);
        Send(range, "OnTriggerExit", enemy);
        Engine.Run(0.5f);
        Assert.Equal(2, Shots().Length);
    }

    [Fact]
    public void HitsCostTheirADAndAtZeroItStops()
    {
        // The 17mm hit takes 10, leaving 590 of 600. The three 42mm hits then take the other 600.
        Hit(sentry, "17mm");
        Engine.Frame();
        Assert.Equal("590", health.text);
        for (int i = 0; i < 3; i++) Hit(sentry, "42mm");
        Engine.Frame();
        Assert.Equal("*_*", health.text);
        Assert.Equal(0, sentry.GetComponent<railspherecombat>().currentHealth);
        Vector3 stopped = sentry.transform.position;
        // At zero health, an enemy entering range no longer makes the sentry move or fire.
        Enters(1, -13);
        Engine.Run(0.5f);
        Assert.Equal(stopped.ToString(), sentry.transform.position.ToString());
        Assert.Empty(Shots());
    }
}
