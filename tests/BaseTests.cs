/*
 * Builds a station and the enemy base it guards, each with trigger plates, and checks how bullet
 * hits turn into damage. The station takes damage first. The base stays invulnerable until the
 * station's health is gone. After that its bars show its health, and a hit that takes it below
 * zero ends the game and later drops the connection.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BaseTests : SceneTest
{
    readonly Base station, enemyBase;
    readonly Baseplates stationPlate, bottomPlate, basePlate;
    readonly TextMesh bar;
    readonly AvatarCom avatar;

    static Base Building(string name, bool isStation)
    {
        GameObject building = new GameObject(name);
        building.AddComponent<PhotonView>();
        Base script = building.AddComponent<Base>();
        // The flag set by name decides whether this building is the station or the base it
        // shields.
        Engine.Set(script, "IStation", isStation);
        return script;
    }

    static Baseplates Plate(Base building, int isBottom = 0)
    {
        Baseplates plate = new GameObject("Plate").AddComponent<Baseplates>();
        plate.transform.parent = building.transform;
        // The station's second plate passes 2 here. A 42mm hit costs 600 on that plate and 400 on
        // a plain one.
        Engine.Set(plate, "isBottom", isBottom);
        return plate;
    }

    public BaseTests()
    {
        avatar = Avatar();
        enemyBase = Building("Base", false);
        enemyBase.UIHealthbar = new GameObject("Healthbar").AddComponent<Slider>();
        enemyBase.UIHealthtext = new GameObject("Healthtext").AddComponent<Text>();
        basePlate = Plate(enemyBase);
        bar = new GameObject("Bar").AddComponent<TextMesh>();
        bar.transform.parent = enemyBase.transform;
        bar.gameObject.AddComponent<Basehealthbar>().Besa = enemyBase;
        station = Building("Station", true);
        // This links the station to the base, so the station's fall can lift the base's
        // invulnerability.
        Engine.Set(station, "myBase", enemyBase);
        stationPlate = Plate(station);
        bottomPlate = Plate(station, 2);
        // Connecting here gives the game-over path a connection to drop, which the fall test
        // watches.
        PhotonNetwork.ConnectUsingSettings();
        Engine.Frame();
    }

    [Fact]
    public void PlatesTurnABulletsADIntoDamageOnTheStation()
    {
        // The 17mm prefab has AD 10, so health goes from 2000 to 1990. A 42mm round (AD 200) then
        // takes 400 on this plate and 600 on the bottom plate.
        Hit(stationPlate, "17mm");
        Assert.Equal(2000 - 10, station.basehealth);
        Engine.Frame();
        // The bullet that hit is gone one frame later.
        Assert.Empty(GameObject.FindGameObjectsWithTag("bullets"));
        Hit(stationPlate, "42mm");
        Assert.Equal(1990 - 400, station.basehealth);
        Hit(bottomPlate, "42mm");
        Assert.Equal(1590 - 600, station.basehealth);

        // A "mycan" object arriving at speed 1 leaves health at 990. At speed 2 it takes 1250,
        // which drives health below zero.
        GameObject can = new GameObject("Can") { tag = "mycan" };
        can.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 1);
        Send(stationPlate, "OnTriggerEnter", can.AddComponent<Collider>());
        Assert.Equal(990, station.basehealth);
        can.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 2);
        Send(stationPlate, "OnTriggerEnter", can.AddComponent<Collider>());
        Assert.Equal(990 - 1250, station.basehealth);
    }

    [Fact]
    public void TheBaseFallsOnceItsStationIsDownAndTheGameEnds()
    {
        Assert.Equal("Invulnerable", bar.text);
        // Four bottom-plate hits take 2400 from the station's 2000.
        for (int i = 0; i < 4; i++) Hit(bottomPlate, "42mm");
        Engine.Run(0.04f);
        Assert.False(enemyBase.Isinvuln());
        Assert.Equal("5000", bar.text);

        // Thirteen 42mm hits at 400 each take 5200 from 5000, which leaves -200.
        for (int i = 0; i < 13; i++) Hit(basePlate, "42mm");
        Engine.Frame();
        Assert.Equal(-200, enemyBase.basehealth);
        Assert.Equal("*_*", bar.text);
        Assert.Equal("-200", enemyBase.UIHealthtext.text);
        Assert.Equal(-200, enemyBase.UIHealthbar.value);
        Assert.Equal("Game over, Disconnecting in a moment.", avatar.Gametext.text);
        // The disconnect comes between 7.9 and 8.1 seconds after the final hit.
        Engine.Run(7.9f);
        Assert.True(PhotonNetwork.IsConnected);
        Engine.Run(0.2f);
        Assert.False(PhotonNetwork.IsConnected);
    }

    [Fact]
    public void BulletsOnABaseWhoseStationStandsDoNoDamage()
    {
        // The station is still standing, so this hit leaves base health at 5000.
        Hit(basePlate, "42mm");
        Engine.Frame();
        Assert.Equal(5000, enemyBase.basehealth);
        Assert.Equal("Invulnerable", bar.text);
    }
}
