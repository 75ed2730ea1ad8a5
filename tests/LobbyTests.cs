/*
 * Checks the lobby's room flow: connecting at start, creating a room on click, leaving it on
 * cancel and retrying when a name is taken. Also checks how Playerinfo keeps the saved role, and
 * that a scene transition sets its animator flag.
 */
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using Xunit;

public class LobbyTests : SceneTest
{
    GameObject start, cancel;

    /// <summary>
    /// The lobby object starts inactive and is activated only after both buttons are assigned. This
    /// way Unity's Awake and OnEnable on the new component run with the buttons already set.
    /// </summary>
    Photonlobbr Lobby(int maxPlayers)
    {
        new GameObject("PlayerInfo").AddComponent<Playerinfo>();
        new GameObject("MultiplayerSettings").AddComponent<MultiplayerSettings>().maxPlayers = maxPlayers;
        start = new GameObject("StartButton");
        cancel = new GameObject("CancelButton");
        cancel.SetActive(false);
        GameObject lobby = new GameObject("Lobby");
        lobby.SetActive(false);
        Photonlobbr script = lobby.AddComponent<Photonlobbr>();
        script.optionalstartbutton = start;
        script.optionalcancelbutton = cancel;
        lobby.SetActive(true);
        return script;
    }

    [Fact]
    public void StartConnectsTheClickCreatesARoomAndCancelLeavesIt()
    {
        Photonlobbr lobby = Lobby(6);
        // The start button stays hidden until the first frame has connected.
        Assert.False(start.activeSelf);
        Engine.Frame();
        Assert.True(PhotonNetwork.IsConnected);
        Assert.True(start.activeSelf);

        // The click hides start and shows cancel. It creates a room named Room plus digits, sized
        // by the maxPlayers set on MultiplayerSettings.
        lobby.OnStatrclick();
        Assert.False(start.activeSelf);
        Assert.True(cancel.activeSelf);
        Assert.Matches("^Room[0-9]+$", PhotonNetwork.CurrentRoom.Name);
        Assert.Equal(6, PhotonNetwork.CurrentRoom.MaxPlayers);

        lobby.OnCancel();
        Assert.False(PhotonNetwork.InRoom);
        Assert.True(start.activeSelf);
        Assert.False(cancel.activeSelf);
    }

    [Fact]
    public void ACreateWhoseNameIsTakenIsRetried()
    {
        Photonlobbr lobby = Lobby(4);
        Engine.Frame();
        // Seeding with 5 reproduces the name the lobby draws first. The test creates that room and
        // then reseeds, so the lobby's first pick collides and it has to draw again.
        Random.InitState(5);
        string taken = "Room" + Random.Range(0, 10000);
        PhotonNetwork.CreateRoom(taken, new RoomOptions { IsOpen = false });
        Random.InitState(5);

        lobby.OnStatrclick();
        Assert.Matches("^Room[0-9]+$", PhotonNetwork.CurrentRoom.Name);
        Assert.NotEqual(taken, PhotonNetwork.CurrentRoom.Name);
    }
}

public class RoleTests : SceneTest
{
    [Fact]
    public void TheSavedRoleBecomesTheAvatarsRole()
    {
        // Role 3 saved under MyChar reaches info.role, AvatarSetup.returnchra and myrole after one
        // frame.
        Playerinfo info = Role(3);
        AvatarCom avatar = Avatar();
        Engine.Frame();
        Assert.Equal(3, info.role);
        Assert.Equal(3, avatar.GetComponent<AvatarSetup>().returnchra());
        Assert.Equal(3, avatar.myrole());
    }

    [Fact]
    public void WithNothingSavedTheRoleIs0AndIsSaved()
    {
        Playerinfo info = new GameObject("PlayerInfo").AddComponent<Playerinfo>();
        // Nothing is saved, because the base constructor clears PlayerPrefs. So the 2 set here is
        // replaced by 0 at Start, and 0 is then saved.
        info.role = 2;
        Engine.Frame();
        Assert.Equal(0, Playerinfo.PI.role);
        Assert.True(PlayerPrefs.HasKey("MyChar"));
        Assert.Equal(0, PlayerPrefs.GetInt("MyChar"));
    }

    [Fact]
    public void ASecondPlayerinfoReplacesTheFirst()
    {
        Playerinfo first = Role(1);
        Playerinfo second = Role(1);
        Engine.Frame();
        Assert.Same(second, Playerinfo.PI);
        // Unity's null check shows that the first object has been destroyed by the end of the
        // frame.
        Assert.True(first.gameObject == null);
    }
}

public class SceneTransitionTests : SceneTest
{
    [Fact]
    public void StartTransitionSetsTheStartTrigger()
    {
        SceneTransition transition = new GameObject("Transition").AddComponent<SceneTransition>();
        transition.transition = transition.gameObject.AddComponent<Animator>();
        // The Start flag is read back as a bool on the animator.
        transition.startTransition();
        Assert.True(transition.transition.GetBool("Start"));
    }
}
