using UnityEngine;

public class MultiplayerSettings : MonoBehaviour
{
    public static MultiplayerSettings multiplayerSetting;

    public int maxPlayers;

    private void Awake()
    {
        if (multiplayerSetting == null)
        {
            multiplayerSetting = this;
        }
        else if (multiplayerSetting != this)
        {
            Destroy(multiplayerSetting.gameObject);
            multiplayerSetting = this;
        }
        DontDestroyOnLoad(gameObject);
    }
}
