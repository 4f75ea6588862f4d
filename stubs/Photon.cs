// Stand-in for the Photon PUN network library and its server, in one process: the server's rooms are
// a list here, and the room's other players are names on it with no client of their own, so an RPC
// runs on this client's objects only. It is not PUN; it lets the game's network scripts run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum PhotonTargets { All, AllBuffered }

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute { }

public class PhotonPlayer
{
	public int ID;
	public string NickName;
	public string name => NickName;
	/// <summary>The room's master client is its player who has been in it longest.</summary>
	public bool IsMasterClient => PhotonNetwork.room != null && PhotonNetwork.room.players[0] == this;

	public PhotonPlayer(int id, string nickName)
	{
		ID = id;
		NickName = nickName;
	}
}

public struct PhotonMessageInfo
{
	public readonly PhotonPlayer sender;
	public PhotonMessageInfo(PhotonPlayer sender) { this.sender = sender; }
}

/// <summary>A room on the stand-in server: its players, its properties and its buffered RPCs.</summary>
public class Room
{
	public string name;
	public int maxPlayers;
	public Hashtable customProperties = new Hashtable();
	public readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
	internal readonly List<(int viewID, string method, object[] parameters, PhotonPlayer sender)> buffer = new List<(int, string, object[], PhotonPlayer)>();
	internal int lastID;

	public int playerCount => players.Count;

	/// <summary>A room that other players made, with those players in it.</summary>
	public Room(string name, int maxPlayers, params string[] playerNames)
	{
		this.name = name;
		this.maxPlayers = maxPlayers;
		foreach (var playerName in playerNames)
			players.Add(new PhotonPlayer(++lastID, playerName));
	}
}

public static class PhotonNetwork
{
	/// <summary>The rooms on the stand-in server.</summary>
	public static readonly List<Room> rooms = new List<Room>();
	public static Room room;
	public static readonly PhotonPlayer player = new PhotonPlayer(-1, "");

	public static string playerName
	{
		get => player.NickName;
		set => player.NickName = value;
	}

	public static PhotonPlayer[] playerList => room == null ? new[] { player } : room.players.ToArray();
	public static int countOfPlayersOnMaster => room == null ? 1 : 0;
	public static Room[] GetRoomList() => rooms.ToArray();

	/// <summary>The server is in this process, so a round trip takes no time.</summary>
	public static int GetPing() => 0;

	public static bool JoinRoom(string roomName)
	{
		var joining = rooms.FirstOrDefault(r => r.name == roomName);
		if (room != null || joining == null || joining.playerCount >= joining.maxPlayers)
		{
			Debug.LogError("JoinRoom failed: " + roomName);
			return false;
		}
		player.ID = ++joining.lastID;
		joining.players.Add(player);
		room = joining;
		Broadcast("OnJoinedRoom");
		var views = UnityEngine.Object.FindObjectsOfType<PhotonView>();
		foreach (var rpc in joining.buffer.ToArray())
			foreach (var view in views.Where(v => v.viewID == rpc.viewID))
				view.Execute(rpc.method, rpc.parameters, rpc.sender);
		return true;
	}

	public static void Disconnect()
	{
		if (room == null)
			return;
		room.players.Remove(player);
		if (room.playerCount == 0)
			rooms.Remove(room);
		room = null;
		player.ID = -1;
		Broadcast("OnDisconnectedFromPhoton");
	}

	static void Broadcast(string message)
	{
		foreach (var gameObject in UnityEngine.Object.FindObjectsOfType<UnityEngine.MonoBehaviour>().Select(b => b.gameObject).Distinct())
			gameObject.SendMessage(message, null, SendMessageOptions.DontRequireReceiver);
	}
}

public class PhotonView : UnityEngine.MonoBehaviour
{
	public int viewID;

	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (PhotonNetwork.room == null)
		{
			Debug.LogError("RPC " + methodName + " not sent: not in a room");
			return;
		}
		if (target == PhotonTargets.AllBuffered)
			PhotonNetwork.room.buffer.Add((viewID, methodName, parameters, PhotonNetwork.player));
		Execute(methodName, parameters, PhotonNetwork.player);
	}

	/// <summary>Runs the [PunRPC] method of that name on this object's scripts, handing the sender
	/// in a PhotonMessageInfo where the method takes one.</summary>
	internal void Execute(string methodName, object[] parameters, PhotonPlayer sender)
	{
		foreach (var script in GetComponents<UnityEngine.MonoBehaviour>())
			foreach (var method in script.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
				if (method.Name == methodName && method.IsDefined(typeof(PunRPC), true))
				{
					var takesInfo = method.GetParameters().LastOrDefault()?.ParameterType == typeof(PhotonMessageInfo);
					method.Invoke(script, takesInfo ? parameters.Append(new PhotonMessageInfo(sender)).ToArray() : parameters);
				}
	}
}

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView => GetComponent<PhotonView>();
	}
}
