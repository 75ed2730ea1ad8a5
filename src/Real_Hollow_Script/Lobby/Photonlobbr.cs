/*
 * Connects to Photon on start and runs a simple matchmaking flow. Once the master server
 * connection is reported, the start button appears; clicking it joins a random room. If no room
 * can be joined or created, it keeps creating a new randomly named room. The cancel button swaps
 * the buttons back and leaves the room. The static lobby field holds the most recently awakened
 * instance.
 */
using UnityEngine;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine.SceneManagement;

public class Photonlobbr : MonoBehaviourPunCallbacks
{
    public static Photonlobbr lobby;
    public GameObject optionalstartbutton;
    public GameObject optionalcancelbutton;



    private void Awake()
    {
        lobby = this;
        optionalstartbutton.SetActive(false);


    }
    private void Start()
    {
        PhotonNetwork.ConnectUsingSettings();
    }

    public override void OnConnectedToMaster()
    {
        Debug.Log("Connected");
        optionalstartbutton.SetActive(true);
        // Enabling scene sync lets scenes loaded by the master client be followed by every client
        // in the room.
        PhotonNetwork.AutomaticallySyncScene = true;
    }

    public void OnStatrclick()
    {
        Debug.Log("Looking for match...");
        optionalstartbutton.SetActive(false);
        optionalcancelbutton.SetActive(true);
        PhotonNetwork.JoinRandomRoom();
        
        
    }

    public void OnCancel()
    {
        Debug.Log("Cancelled looking for match.");
        optionalcancelbutton.SetActive(false);
        optionalstartbutton.SetActive(true);
        PhotonNetwork.LeaveRoom();
    }



    public override void OnJoinRandomFailed(short returnCode, string message)
    {
        Debug.Log("Failed to join");
        // A failed random join falls through to hosting a new room, so the searching player
        // becomes that room's creator.
        CreateRoom();
    }

  
    void CreateRoom()
    {
        // The integer Random.Range excludes its upper bound, so names run from Room0 to Room9999;
        // if creation fails, OnCreateRoomFailed calls back here with a new number.
        int randomnumb = Random.Range(0, 10000);
        RoomOptions roomop = new RoomOptions()
        {
            IsVisible = true,
            IsOpen = true,
            MaxPlayers = (byte)MultiplayerSettings.multiplayerSetting.maxPlayers

        }; 
        PhotonNetwork.CreateRoom("Room" + randomnumb, roomop );
    }

    public override void OnCreateRoomFailed(short returnCode, string message)
    {
        Debug.Log("Can't create room");
        CreateRoom();

    }




    // Update is called once per frame
    void Update()
    {
        
    }
}
