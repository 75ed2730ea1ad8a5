// The start: does Unity's part, the host's, for the lobby and one arena scene, on the game's own scripts and the
// stand-ins in stubs/: builds each scene in code, runs the frames, presses keys, clicks the lobby button and
// delivers bullets' triggers as Unity's physics would. Usage: dotnet run --project example [role]
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;

if (args.Length > 0) PlayerPrefs.SetInt("MyChar", int.Parse(args[0]));

// The lobby scene.
new GameObject("PlayerInfo").AddComponent<Playerinfo>();
new GameObject("MultiplayerSettings").AddComponent<MultiplayerSettings>().maxPlayers = 10;
GameObject lobbyScene = new GameObject("Lobby");
lobbyScene.SetActive(false);
Photonlobbr lobby = lobbyScene.AddComponent<Photonlobbr>();
lobby.optionalstartbutton = new GameObject("StartButton");
lobby.optionalcancelbutton = new GameObject("CancelButton");
lobby.optionalcancelbutton.SetActive(false);
lobbyScene.SetActive(true);
while (!PhotonNetwork.IsConnected) Engine.Frame();
lobby.OnStatrclick();
Debug.Log($"In room {PhotonNetwork.CurrentRoom.Name} of {PhotonNetwork.CurrentRoom.MaxPlayers} players");
Object.Destroy(lobbyScene);

// The arena scene: the bullet prefabs, the player's robot and an enemy station guarding an enemy base.
foreach ((string name, string tag, int AD) in new[] { ("17mm", "bullets", 250), ("42mm", "bigbullets", 500) })
{
    GameObject prefab = new GameObject(name) { tag = tag };
    prefab.AddComponent<Rigidbody>();
    prefab.AddComponent<Collider>();
    prefab.AddComponent<bulletinfo>().AD = AD;
    Resources.Add(name, prefab);
}
CharacterController body = new GameObject("Body").AddComponent<CharacterController>();
GameObject avatar = new GameObject("Avatar") { tag = "Avatar" };
avatar.SetActive(false);
avatar.AddComponent<Collider>();
avatar.AddComponent<PhotonView>();
avatar.AddComponent<AvatarSetup>().maxHP = 500;
AvatarCom com = avatar.AddComponent<AvatarCom>();
com.runicTimer = new GameObject("RunicTimer").AddComponent<Text>();
com.Gametext = new GameObject("Gametext").AddComponent<Text>();
Playermovement movement = avatar.AddComponent<Playermovement>();
movement.CC = body;
movement.movespeed = 3;
camerafollow follow = avatar.AddComponent<camerafollow>();
follow.target = body.transform;
follow.offset = new Vector3(0, 1.5f, 0);
follow.PlayerView = new GameObject("PlayerView").AddComponent<Camera>();
follow.PlayerView.transform.parent = avatar.transform;
avatar.AddComponent<ArtilleryMode>();
avatar.SetActive(true);

Baseplates Building(string name, bool isStation, Vector3 position)
{
    GameObject building = new GameObject(name);
    building.transform.position = position;
    building.AddComponent<PhotonView>();
    Engine.Set(building.AddComponent<Base>(), "IStation", isStation);
    Baseplates plate = new GameObject(name + "Plate").AddComponent<Baseplates>();
    plate.transform.parent = building.transform;
    return plate;
}
Baseplates basePlate = Building("EnemyBase", false, new Vector3(0, 0, 30));
Base enemyBase = basePlate.GetComponentInParent<Base>();
TextMesh bar = new GameObject("HealthBar").AddComponent<TextMesh>();
bar.transform.parent = enemyBase.transform;
bar.gameObject.AddComponent<Basehealthbar>().Besa = enemyBase;
Baseplates stationPlate = Building("EnemyStation", true, new Vector3(0, 0, 20));
Base station = stationPlate.GetComponentInParent<Base>();
Engine.Set(station, "myBase", enemyBase);

// Play: drive forward for a second, then fire on the base (its station stands), on the station until it is
// down, and on the base until it falls; run on until the game has ended.
Input.SetAxis("Vertical", 1);
Engine.Run(1);
Input.SetAxis("Vertical", 0);
void Fire(Baseplates plate)
{
    Collider bullet = Object.Instantiate((GameObject)Resources.Load("17mm")).GetComponent<Collider>();
    bullet.attachedRigidbody.velocity = new Vector3(0, 0, 30);
    plate.gameObject.SendMessage("OnTriggerEnter", bullet);
    Engine.Run(0.1f);
}
Fire(basePlate);
Debug.Log($"Base health while its station stands: {enemyBase.basehealth}");
while (station.basehealth > 1) Fire(stationPlate);
while (enemyBase.basehealth > 0) Fire(basePlate);
Engine.Run(9);

Debug.Log($"Role {com.myrole()} at {avatar.transform.position}");
Debug.Log($"Station health {station.basehealth}, base health {enemyBase.basehealth}, base bar \"{bar.text}\"");
Debug.Log($"Gametext \"{com.Gametext.text}\"; Photon connected: {PhotonNetwork.IsConnected}");
