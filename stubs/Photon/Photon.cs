// Stand-in for Photon PUN 2 (Photon.Pun, Photon.Realtime), a game's server that can't be had here: a plain
// game server inside this process whose one client is this program. Only the members the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Photon.Realtime
{
    public class RoomOptions
    {
        public bool IsVisible = true, IsOpen = true;
        public byte MaxPlayers;
    }

    public class Room
    {
        public string Name { get; internal set; }
        public byte MaxPlayers { get; internal set; }
        public int PlayerCount { get; internal set; }
        public bool IsOpen { get; internal set; }
        public bool IsVisible { get; internal set; }
    }
}

namespace Photon.Pun
{
    using Photon.Realtime;

    public enum RpcTarget { All, AllBuffered, AllBufferedViaServer }

    [AttributeUsage(AttributeTargets.Method)] public class PunRPC : Attribute { }

    public class MonoBehaviourPunCallbacks : MonoBehaviour
    {
        public virtual void OnConnectedToMaster() { }
        public virtual void OnJoinRandomFailed(short returnCode, string message) { }
        public virtual void OnCreateRoomFailed(short returnCode, string message) { }
    }

    public class PhotonView : MonoBehaviour
    {
        public bool IsMine = true; // this client owns every view; a host may set false for a remote player's view
        public int ViewID { get; set; }

        // This process is the only client: the [PunRPC] method runs at once, here.
        public void RPC(string methodName, RpcTarget target, params object[] parameters)
        {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo method = Engine.Find(behaviour.GetType(), methodName, parameters.Length);
                if (method != null && method.IsDefined(typeof(PunRPC))) method.Invoke(behaviour, parameters);
            }
        }
    }

    public static class PhotonNetwork
    {
        static readonly List<Room> rooms = new List<Room>();
        static int lastViewID = 1000;

        public static bool IsConnected { get; private set; }
        public static Room CurrentRoom { get; private set; }
        public static bool InRoom => CurrentRoom != null;
        public static bool IsMasterClient => InRoom; // its only client is its master client
        public static bool AutomaticallySyncScene { get; set; }
        public static string NickName { get; set; } = "";

        public static void ConnectUsingSettings()
        {
            IsConnected = true;
            Callback(c => c.OnConnectedToMaster());
        }

        public static void JoinRandomRoom()
        {
            Room room = rooms.FirstOrDefault(r => r != CurrentRoom && r.IsOpen && r.IsVisible && (r.MaxPlayers == 0 || r.PlayerCount < r.MaxPlayers));
            if (room == null) Callback(c => c.OnJoinRandomFailed(32760, "No match found"));
            else Join(room);
        }

        public static void CreateRoom(string roomName, RoomOptions roomOptions)
        {
            if (rooms.Any(r => r.Name == roomName))
            {
                Callback(c => c.OnCreateRoomFailed(32766, "A game with the specified id already exist."));
                return;
            }
            Room room = new Room { Name = roomName, MaxPlayers = roomOptions.MaxPlayers, IsOpen = roomOptions.IsOpen, IsVisible = roomOptions.IsVisible };
            rooms.Add(room);
            Join(room);
        }

        static void Join(Room room)
        {
            LeaveRoom();
            room.PlayerCount++;
            CurrentRoom = room;
        }

        public static void LeaveRoom()
        {
            if (CurrentRoom == null) return;
            if (--CurrentRoom.PlayerCount == 0) rooms.Remove(CurrentRoom);
            CurrentRoom = null;
        }

        public static void Disconnect()
        {
            LeaveRoom();
            IsConnected = false;
        }

        public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation)
        {
            GameObject clone = UnityEngine.Object.Instantiate((GameObject)Resources.Load(prefabName));
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (GameObject part in Engine.Tree(clone))
                foreach (PhotonView view in part.components.OfType<PhotonView>()) view.ViewID = ++lastViewID;
            return clone;
        }

        public static void Destroy(GameObject targetGo) => UnityEngine.Object.Destroy(targetGo); // this client's view is the room's

        static void Callback(Action<MonoBehaviourPunCallbacks> call)
        {
            foreach (MonoBehaviourPunCallbacks target in Engine.Live<MonoBehaviourPunCallbacks>()) call(target);
        }
    }
}
