using Photon.Pun;
using UnityEngine;
using Xunit;

// The engine and the server are static state: one test at a time, each on an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Clear();
        PhotonNetwork.Disconnect();
        PlayerPrefs.DeleteAll();
    }
}
