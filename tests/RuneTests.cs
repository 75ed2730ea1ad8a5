/*
 * Builds a five-part power rune in a room this client masters. Checks that hitting the one green
 * part five times arms double damage for one team, that a non-master scores hits too, and that a
 * hit on a part that is not green scores nothing.
 */
using System.Linq;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using Xunit;

public class RuneTests : SceneTest
{
    powerunemain main;
    readonly powerune[] runes = new powerune[5];

    public RuneTests()
    {
        PhotonNetwork.ConnectUsingSettings();
        PhotonNetwork.CreateRoom("Arena", new RoomOptions());
        Build();
    }

    void Build()
    {
        main = new GameObject("PowerRune").AddComponent<powerunemain>();
        main.gameObject.AddComponent<PhotonView>();
        // With fronback set, the team 0 avatar gets the bonus and the team 1 avatar does not.
        Engine.Set(main, "fronback", true);
        for (int i = 0; i < 5; i++)
        {
            GameObject rune = new GameObject("Rune" + i);
            rune.transform.parent = main.transform;
            rune.AddComponent<MeshRenderer>();
            rune.AddComponent<PhotonView>();
            runes[i] = rune.AddComponent<powerune>();
            main.powerunes[i] = rune;
        }
        Engine.Frame();
    }

    /// <summary>
    /// Parts are told apart by their material colour: green is the live part, red a part already
    /// hit, white an idle part.
    /// </summary>
    powerune[] Lit(Color color) => runes.Where(r => r.GetComponent<MeshRenderer>().material.color == color).ToArray();

    [Fact]
    public void FiveHitsOnTheGreenRuneGiveTheTeamDoubleDamageForAMinute()
    {
        AvatarCom front = Avatar(0), back = Avatar(1);
        Assert.Single(Lit(Color.green));
        Engine.Run(2);
        // Each hit turns the live part red and raises the count. A new part lights green after
        // every hit except the fifth.
        for (int hit = 1; hit <= 5; hit++)
        {
            powerune green = Lit(Color.green).Single();
            Hit(green, "17mm");
            Assert.Equal(Color.red, green.GetComponent<MeshRenderer>().material.color);
            Assert.Equal(hit, main.howmanyhit());
            Assert.Equal(hit < 5 ? 1 : 0, Lit(Color.green).Length);
        }
        Engine.Frame();
        Assert.True(front.doubledamage);
        Assert.False(back.doubledamage);
        Assert.Equal(5, Lit(Color.red).Length);
        // A quarter second later all five parts are white.
        Engine.Run(0.25f);
        Assert.Equal(5, Lit(Color.white).Length);
        // The bonus still holds 59.5 s after the fifth hit's frame and is gone by 60 s. Five
        // seconds after that, a part lights green again.
        Engine.Run(59.25f);
        Assert.True(front.doubledamage);
        Engine.Run(0.5f);
        Assert.False(front.doubledamage);
        Engine.Run(5);
        Assert.Single(Lit(Color.green));
    }

    [Fact]
    public void OnAClientThatIsNotTheMasterAHitScoresToo()
    {
        // After leaving the room, this client is not master when the rune is rebuilt.
        PhotonNetwork.LeaveRoom();
        Build();
        // The part is lit directly here, since no master picks one.
        runes[0].Rune_Turned_On(); // the master's pick, as its RPC arrives
        Hit(runes[0], "17mm");
        Assert.Equal(1, main.howmanyhit());
        Assert.Single(Lit(Color.green));
    }

    [Fact]
    public void ABulletOnARuneThatIsNotGreenScoresNothing()
    {
        // The first white part is taken while one other part is green.
        powerune white = Lit(Color.white).First();
        Hit(white, "17mm");
        Assert.Equal(Color.white, white.GetComponent<MeshRenderer>().material.color);
        Assert.Equal(0, main.howmanyhit());
    }
}
