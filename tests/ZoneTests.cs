/*
 * Exercises the zone and hand-over behaviours through SceneTest helpers: each test places an
 * avatar of a given role, sends trigger messages by name with Send, simulates keys with
 * Input.Press, and advances time with Engine.Run or Engine.Frame before asserting on health, ammo,
 * cooldown, position and on-screen text. xUnit builds a new instance per test, so constructors
 * give every test fresh objects.
 */
using System.Linq;
using Photon.Pun;
using UnityEngine;
using Xunit;

public class RegenTests : SceneTest
{
    readonly regen zone;

    public RegenTests() => zone = new GameObject("Regen").AddComponent<regen>();

    [Fact]
    public void InsideTheAvatarHealsUntilFullAndLeavingStopsIt()
    {
        AvatarCom avatar = Inside(zone, 0);
        Assert.True(avatar.nearRegen);
        avatar.currentHealth = 450;
        // Entering adds 25 at once, 450 to 475, and the 2-second run then ends at exactly 500, not
        // past it.
        Send(zone, "OnTriggerEnter", avatar);
        Assert.Equal(475, avatar.currentHealth);
        Engine.Run(2);
        Assert.Equal(500, avatar.currentHealth);

        // From 400, entry plus 0.55 seconds inside add 50 in all, and the 2 seconds after the exit
        // add nothing, so leaving stops healing and clears nearRegen.
        avatar.currentHealth = 400;
        Send(zone, "OnTriggerEnter", avatar);
        Engine.Run(0.55f);
        Send(zone, "OnTriggerExit", avatar);
        Engine.Run(2);
        Assert.Equal(450, avatar.currentHealth);
        Assert.False(avatar.nearRegen);
    }

    [Fact]
    public void Role5PressingOGets500AmmoAfterFiveSecondsOnce()
    {
        AvatarCom avatar = Inside(zone, 5);
        Input.Press(KeyCode.O);
        Send(zone, "OnTriggerStay", avatar);
        Engine.Run(4.9f);
        Assert.Equal(0, avatar.ammo);
        // The grant lands 5.1 seconds after the first press, and the extra five seconds leave it
        // at 500, so it is given once.
        Input.Press(KeyCode.O);
        Send(zone, "OnTriggerStay", avatar);
        Engine.Run(0.2f);
        Assert.Equal(500, avatar.ammo);
        Engine.Run(5);
        Assert.Equal(500, avatar.ammo);
    }

    [Fact]
    public void AnotherRolePressingOGetsNothing()
    {
        AvatarCom avatar = Inside(zone, 2);
        Input.Press(KeyCode.O);
        Send(zone, "OnTriggerStay", avatar);
        // Role 2 gets nothing even after six seconds, past the five-second wait.
        Engine.Run(6);
        Assert.Equal(0, avatar.ammo);
    }
}

public class CooldownZoneTests : SceneTest
{
    [Fact]
    public void InsideCooldownIsFiveFoldAndTheStatesMarkArtilleryOrHandOutAmmo()
    {
        cooldownreductionarea zone = new GameObject("Cooldown").AddComponent<cooldownreductionarea>();
        zone.state = 1;
        AvatarCom avatar = Avatar();
        avatar.cooldownPerSecond = 40;
        ArtilleryMode artillery = avatar.gameObject.AddComponent<ArtilleryMode>();
        Engine.Frame();
        Send(zone, "OnTriggerEnter", avatar);
        // 40 becomes 200, and the exit restores exactly 40, so the boost is undone rather than
        // left in place.
        Assert.Equal(200, avatar.cooldownPerSecond);
        Assert.Equal("Cooldown x5\n", avatar.runicTimer.text);
        Assert.True(artillery.inZone);
        Send(zone, "OnTriggerExit", avatar);
        Assert.Equal(40, avatar.cooldownPerSecond);
        Assert.Equal("", avatar.runicTimer.text);
        Assert.False(artillery.inZone);

        zone.state = 2;
        AvatarCom engineer = Avatar(0, 4), far = Avatar(0, 1);
        far.transform.position = new Vector3(5, 0, 0);
        // With runicTimer cleared, state 2 must still work without that text: one entry gives the
        // avatar 3 ammo and marks 3 for the engineer to hand out, while the engineer's own ammo
        // and the avatar 5 units away stay at 0.
        avatar.runicTimer = null;
        Engine.Frame();
        Send(zone, "OnTriggerEnter", avatar);
        Assert.Equal(3, avatar.ammo);
        Assert.Equal(3, engineer.ammotogive);
        Assert.Equal(0, engineer.ammo);
        Assert.Equal(0, far.ammo);
    }
}

public class IslandTests : SceneTest
{
    readonly uptheisland foot;
    readonly topoftheisland top;

    public IslandTests()
    {
        foot = new GameObject("Foot").AddComponent<uptheisland>();
        top = new GameObject("Top").AddComponent<topoftheisland>();
        // The foot zone moves the avatar to tops, so the top sits 10 units up to make the move
        // visible.
        foot.tops = top.transform;
        top.transform.position = new Vector3(0, 10, 0);
    }

    AvatarCom PressUAtTheFoot(int role)
    {
        AvatarCom avatar = Inside(foot, role);
        Input.Press(KeyCode.U);
        Send(foot, "OnTriggerStay", avatar);
        return avatar;
    }

    [Fact]
    public void TheEngineerGoesUpAndGetsLargeBulletsUntilItLeaves()
    {
        AvatarCom avatar = PressUAtTheFoot(4);
        Assert.True(avatar.nearIsland);
        Assert.Equal("Just imagine it's going up. \n Give it 7 seconds.", avatar.Gametext.text);
        Engine.Run(7.1f);
        Assert.Equal("(0.00, 10.00, 0.00)", avatar.transform.position.ToString());

        Send(top, "OnTriggerEnter", avatar);
        Assert.Equal("\n Press U to get large bullets.", avatar.Gametext.text);
        Input.Press(KeyCode.U);
        Send(top, "OnTriggerStay", avatar);
        Assert.Equal("Leave the area to stop getting bullets", avatar.Gametext.text);
        Engine.Run(6.1f);
        Assert.Equal(16, avatar.ammo);
        // An exit by another object, here a spawned 17mm, does not stop the supply; 16 at 6.1
        // seconds and 24 at 9.1 seconds fit 8 bullets every 3 seconds.
        Send(top, "OnTriggerExit", Spawn("17mm"));
        Engine.Run(3);
        Assert.Equal(24, avatar.ammo);
        // Only the avatar's own exit stops it and clears both texts.
        Send(top, "OnTriggerExit", avatar);
        Engine.Run(6);
        Assert.Equal(24, avatar.ammo);
        Assert.Equal("", avatar.Gametext.text);
        Assert.Equal("", avatar.runicTimer.text);
    }

    [Fact]
    public void AnotherRolePressingUAtTheFootStaysPut()
    {
        AvatarCom avatar = PressUAtTheFoot(1);
        Engine.Run(8);
        // Role 1 stays at the origin even after 8 seconds.
        Assert.Equal("(0.00, 0.00, 0.00)", avatar.transform.position.ToString());
    }
}

public class HandOverTests : SceneTest
{
    readonly AvatarCom avatar;

    public HandOverTests()
    {
        avatar = Avatar();
        avatar.gameObject.AddComponent<canIgetsomebulletstonight>();
        GameObject cube = new GameObject("Cube") { tag = "Cube" };
        cube.AddComponent<PhotonView>();
        // The prefab goes into Resources under "Cube"; the spawned copy found later carries
        // Unity's "(Clone)" suffix.
        Resources.Add("Cube", cube);
        Engine.Frame();
    }

    [Fact]
    public void NextToAnotherAvatarUPutsACubeInTheRoom()
    {
        Send(avatar, "OnTriggerEnter", Avatar(0, 1));
        // A 17mm exit is not the other avatar leaving, so the prompt stays.
        Send(avatar, "OnTriggerExit", Spawn("17mm"));
        Assert.Equal("Pres U to give bullets", avatar.Gametext.text);
        Input.Press(KeyCode.U);
        Engine.Frame(0.01f); // a frame with no physics step
        // Single also fails on two cubes, so one press must make exactly one.
        GameObject cube = GameObject.FindGameObjectsWithTag("Cube").Single();
        Assert.Equal("Cube(Clone)", cube.name);
        Engine.Run(0.35f);
        // Unity's equality treats a destroyed object as null, so the cube lasts under 0.35
        // seconds.
        Assert.True(cube == null);
    }

    [Fact]
    public void ThirtySecondsAfterTheLast17mmHitTheAvatarRegainsUpTo500()
    {
        avatar.currentHealth = 470;
        Engine.Run(10);
        // The hit at 10 seconds restarts the wait: 28.5 seconds after it health is still 470, it
        // rises only past 30 seconds, and it reaches 500 five seconds later.
        Hit(avatar, "17mm");
        Engine.Run(28.5f);
        Assert.Equal(470, avatar.currentHealth);
        Engine.Run(2);
        Assert.True(avatar.currentHealth > 470);
        Engine.Run(5);
        Assert.Equal(500, avatar.currentHealth);
    }
}
