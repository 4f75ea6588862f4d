/*
 * Tests the room list, player list, name filter, chat, kick and ban, and push-to-talk against the
 * static PhotonNetwork state. Each test seeds rooms and scene actions through the Start and Do
 * commands of StartTest. Between commands the tests change PhotonNetwork.rooms, room.players or
 * playerName directly, so the next timed wait or call sees the new server state. Join is the
 * shared setup: the room list must be populated before the name is set and Lobby is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NetworkTests : StartTest
{
	/// <summary>Two rooms of other players on the server; the player names himself and joins Lobby.</summary>
	static void Join(string name = "Ivan")
	{
		// The 3.1 second wait comes first because the room list only holds its entries after that
		// delay, and the click needs the Lobby entry to exist.
		Start("room Lobby 4 1 Anna Boris", "room Full 2 0 Vera Gleb", "wait 3.1",
			"set NameFilter/message text " + name, "wait 0.1", "click Menu/roomContent/Lobby/klik", "wait 0.1");
	}

	static string ChatText => Get<Text>("Room/InRoomChat/ChatText").text;

	[Fact]
	public void RoomListShowsTheRoomsAndJoinsTheClickedOne()
	{
		Start("room Lobby 4 1 Anna Boris", "room Full 2 0 Vera Gleb", "wait 3.1");
		var content = GameScene.Get("Menu/roomContent").transform;
		// Only Lobby gets an entry: Full already holds two players against a limit of two.
		Assert.Equal(1, content.childCount);
		Assert.Equal("Lobby 2/4", Get<Text>("Menu/roomContent/Lobby").text);
		Assert.Equal("Lobby", Get<Text>("Menu/roomContent/Lobby/roomC").text);
		Assert.Equal("Lobby", Get<sozdanie_comnati>("Menu/roomContent/Lobby").roomCString);
		// The third room argument, 1, picks the second of the v markers and later reappears as
		// pogodaR 1 after joining.
		Assert.Equal(new[] { false, true, false }, new[] { On("Menu/roomContent/Lobby/v1"), On("Menu/roomContent/Lobby/v2"), On("Menu/roomContent/Lobby/v3") });
		PhotonNetwork.rooms.RemoveAll(room => room.name == "Full");
		Do("wait 10");
		Assert.Equal(1, content.childCount);
		Do("click Menu/roomContent/Lobby/klik");
		Assert.Equal(1, Get<pogoda>("MAIN").pogodaR);
		Assert.Equal(new[] { false, true, false }, new[] { On("MAIN/pogoda0"), On("MAIN/pogoda1"), On("MAIN/pogoda2") });
		Assert.Equal("Lobby", PhotonNetwork.room.name);
		PhotonNetwork.rooms.Clear();
		// The list is rebuilt from PhotonNetwork.rooms after the wait, so clearing the server list
		// empties the content.
		Do("wait 10.1");
		Assert.Equal(0, content.childCount);
	}

	[Fact]
	public void PlayerListShowsTheRoomAndItsPlayers()
	{
		Join();
		Assert.Equal("Lobby", Get<Text>("Room/SpisokOnline/roomname").text);
		Assert.Equal("Ping: 0", Get<Text>("Room/SpisokOnline/pingT").text);
		Assert.Equal("Players: 3/4", Get<Text>("Room/SpisokOnline/maxplayer").text);
		// Players are numbered in list order, and the local name is shown upper-cased, so Ivan
		// becomes IVAN.
		Assert.Equal("1 Anna\n2 Boris\n3 IVAN\n", Get<Text>("Room/SpisokOnline/m_Text").text);
		var buffered = PhotonNetwork.room.buffer.Count;
		Do("wait 6.1");
		// The periodic work during 6.1 seconds adds nothing to the room's buffered events.
		Assert.Equal(buffered, PhotonNetwork.room.buffer.Count);
		PhotonNetwork.room.players.Add(new PhotonPlayer(4, "Dana"));
		// The ON call rebuilds the list, so the added player shows up as 4/4.
		Do("call Room/SpisokOnline ON", "wait 0.05");
		Assert.Equal("Players: 4/4", Get<Text>("Room/SpisokOnline/maxplayer").text);
		Assert.EndsWith("4 Dana\n", Get<Text>("Room/SpisokOnline/m_Text").text);
	}

	[Fact]
	public void NameFilterMasksReservedWordsInTheUpperCasedName()
	{
		Join("ДПС Вася");
		// The name is upper-cased first and the reserved word is then masked with four asterisks.
		Assert.Equal("**** ВАСЯ", PhotonNetwork.playerName);
	}

	[Fact]
	public void ChatSendsTheFilteredLineWithTheSendersName()
	{
		Join();
		// The second send finds the field already cleared, so only one line is posted.
		Do("set Room/FiltrChat/message text Привет сука", "wait 0.1", "call Room/InRoomChat send", "wait 0.1", "call Room/InRoomChat send");
		Assert.Equal("IVAN: привет ****\n", ChatText);
		PhotonNetwork.playerName = "";
		Do("set Room/FiltrChat/message text Ага", "wait 0.1", "call Room/InRoomChat send");
		// With an empty playerName, the sender falls back to "player" plus the number 3, which the
		// player list also shows for this player.
		Assert.Equal("IVAN: привет ****\nplayer 3: ага\n", ChatText);
	}

	[Fact]
	public void ChatTextFadesUnlessOnTextHoldsIt()
	{
		Join();
		Do("set Room/FiltrChat/message text hi", "wait 0.1", "call Room/InRoomChat send", "wait 9.8");
		Assert.True(On("Room/InRoomChat/textob"));
		// The chat fades between 9.8 and 10.1 seconds after a message, unless OnText holds it
		// until OffText restarts the timeout.
		Do("call Room/InRoomChat OnText", "wait 11");
		Assert.True(On("Room/InRoomChat/textob"));
		Do("call Room/InRoomChat OffText", "wait 10.1");
		Assert.False(On("Room/InRoomChat/textob"));
	}

	[Theory]
	[InlineData("Kick", "был кикнут администратором", 0)]
	[InlineData("Ban", "был забанен администратором", 1)]
	public void KickAndBanFromTheMasterClientDisconnectOnlyThePlayerOfThatId(string method, string line, int banint)
	{
		Join();
		// While other players are in the room, the call has no effect, even on the local player's
		// own number.
		Do("set Room/InRoomChat/panelkick text 3", "call Room/InRoomChat " + method, "wait 3");
		Assert.Equal("", ChatText);
		Assert.Equal(0, PlayerPrefs.GetInt("banint"));
		PhotonNetwork.room.players.RemoveAll(player => player != PhotonNetwork.player);
		Do("set Room/InRoomChat/panelkick text 2", "call Room/InRoomChat " + method, "wait 3");
		Assert.Equal("", ChatText);
		Assert.NotNull(PhotonNetwork.room);
		// Once the local player is alone, only its own number 3 acts: a red line is posted and Ban
		// stores banint 1.
		Do("set Room/InRoomChat/panelkick text 3", "call Room/InRoomChat " + method);
		Assert.Equal("<color=red>Игрок IVAN " + line + "</color>\n", ChatText);
		Assert.Equal(banint, PlayerPrefs.GetInt("banint"));
		Do("wait 1.9");
		Assert.NotNull(PhotonNetwork.room);
		Do("wait 0.2");
		// The disconnect lands between 1.9 and 2.1 seconds after the call, and it also removes the
		// Room object and the player from every server room.
		Assert.Null(PhotonNetwork.room);
		Assert.Null(GameScene.Get("Room"));
		Assert.DoesNotContain(PhotonNetwork.rooms, room => room.players.Contains(PhotonNetwork.player));
	}

	[Fact]
	public void PushToTalkSendsTheNameAndTalksWhilePressed()
	{
		Join();
		// Pressing sets val on the Car's talk controller and spawns a VoiceName clone with the
		// speaker's name, and releasing clears val.
		Do("call Room/VoiceDown onPointerDownRaceButton", "wait 0.05");
		Assert.True(Get<DefaultTalkController>("Car").val);
		Assert.Equal("IVAN", Get<Text>("Room/VoiceDown/contentPanel/VoiceName(Clone)").text);
		Do("call Room/VoiceDown onPointerUpRaceButton", "wait 0.05");
		Assert.False(Get<DefaultTalkController>("Car").val);
	}
}
