using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine and the server are static state: one test at a time, each on an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    /// <summary>
    /// Each test starts on an empty scene, offline, with no saved prefs, so a "MyChar" from one
    /// test never reaches the next.
    /// </summary>
    protected SceneTest()
    {
        Engine.Clear();
        PhotonNetwork.Disconnect();
        PlayerPrefs.DeleteAll();
        // Bullet prefabs, loaded by name: 17mm tagged "bullets" with AD 10, 42mm tagged
        // "bigbullets" with AD 200.
        Bullet("17mm", "bullets", 10);
        Bullet("42mm", "bigbullets", 200);
    }

    static void Bullet(string name, string tag, int AD)
    {
        GameObject prefab = new GameObject(name) { tag = tag };
        prefab.AddComponent<Rigidbody>();
        prefab.AddComponent<Collider>();
        prefab.AddComponent<bulletinfo>().AD = AD;
        Resources.Add(name, prefab);
    }

    // The lobby's choice: the role saved as "MyChar", read by Playerinfo at Start.
    protected static Playerinfo Role(int role)
    {
        PlayerPrefs.SetInt("MyChar", role);
        return new GameObject("PlayerInfo").AddComponent<Playerinfo>();
    }

    // A player's avatar; a remote one (IsMine false) gets its role from its owner's Tellrole.
    protected static AvatarCom Avatar(int team = 0, int remoteRole = -1)
    {
        // An avatar needs a Playerinfo; role 0 if none exists.
        if (Playerinfo.PI == null) Role(0);
        GameObject avatar = new GameObject("Avatar") { tag = "Avatar" };
        avatar.AddComponent<Collider>();
        PhotonView view = avatar.AddComponent<PhotonView>();
        avatar.AddComponent<AvatarSetup>().maxHP = 500;
        AvatarCom com = avatar.AddComponent<AvatarCom>();
        com.Team = team;
        com.runicTimer = new GameObject("RunicTimer").AddComponent<Text>();
        com.Gametext = new GameObject("Gametext").AddComponent<Text>();
        // A remote avatar is not owned here and gets its role through a buffered Tellrole.
        if (remoteRole >= 0)
        {
            view.IsMine = false;
            view.RPC("Tellrole", RpcTarget.AllBuffered, remoteRole);
        }
        return com;
    }

    // The player's own avatar, of that role, standing in a zone.
    protected static AvatarCom Inside(Component zone, int role)
    {
        Role(role);
        AvatarCom avatar = Avatar();
        // One frame so the avatar is set up before it reaches the zone.
        Engine.Frame();
        Send(zone, "OnTriggerStay", avatar);
        return avatar;
    }

    // A bullet put in the scene from its prefab.
    protected static Collider Spawn(string prefab) => Object.Instantiate((GameObject)Resources.Load(prefab)).GetComponent<Collider>();

    // A bullet in flight reaching a trigger, as Unity's physics delivers it.
    protected static void Hit(Component target, string prefab)
    {
        Collider bullet = Spawn(prefab);
        bullet.attachedRigidbody.velocity = new Vector3(0, 0, 20);
        // SendMessage delivers at once, so the hit is handled before Hit returns and asserts can
        // follow straight after.
        target.gameObject.SendMessage("OnTriggerEnter", bullet);
    }

    protected static void Send(Component zone, string message, Component other) =>
        zone.gameObject.SendMessage(message, other.GetComponent<Collider>());
}
