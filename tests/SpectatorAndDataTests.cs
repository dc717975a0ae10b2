/*
 * Drives the game through GameTest's helpers, checking state, labels, active objects and the
 * recorded `Calls`. The first test points `Config.remoteHost` at a local HTTPS server that serves
 * canned JSON in order and records each request target. It then checks the parsed device address,
 * the ranking list and the exact request URLs, and restores the host in `finally`. The other tests
 * feed SmartFox callback messages to walk the spectator flow (list, join, player data, time bars,
 * game over, leave), the join-error toast, and the parsing of player-info and spectators-list
 * data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class SpectatorAndDataTests : GameTest
{
	/// <summary>The HTTPS data server on localhost:5025 with a self-signed certificate: answers each GET with the next body and keeps the request targets.</summary>
	sealed class HttpsServer : IDisposable
	{
		/// <summary>
		/// The port is fixed, so each server must be disposed before the next one can listen; the
		/// constructor's retry loop covers a port that is still briefly held.
		/// </summary>
		readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 5025);
		/// <summary>
		/// Filled from the background Serve task, hence the lock around `Add`; the order matches
		/// the order of the requests served.
		/// </summary>
		public readonly List<string> targets = new List<string>();

		public HttpsServer(params string[] bodies)
		{
			CertificateRequest request = new CertificateRequest("CN=localhost", RSA.Create(2048), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
			// Validity runs from a day before now to a day after, so the certificate is current
			// whenever the test runs.
			X509Certificate2 certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
			// Retries `Start` every 100 ms; once `i` reaches 50 the `SocketException` is no longer
			// caught and the constructor throws.
			for (int i = 0; ; i++)
				try
				{
					listener.Start();
					break;
				}
				catch (SocketException) when (i < 50)
				{
					Thread.Sleep(100);
				}
			// Runs on the thread pool so the constructor returns once the socket is listening;
			// clients that connect before `Accept` wait in the listen backlog.
			Task.Run(() => Serve(certificate, bodies));
		}

		void Serve(X509Certificate2 certificate, string[] bodies)
		{
			foreach (string body in bodies)
			{
				// One connection per body, in order: with two bodies the first request gets the
				// macCode reply and the second gets the ranking. Serve then stops accepting.
				using (TcpClient client = listener.AcceptTcpClient())
				using (SslStream ssl = new SslStream(client.GetStream()))
				{
					ssl.AuthenticateAsServer(certificate);
					StreamReader reader = new StreamReader(ssl);
					// A request line such as `GET /QyServer/qy.json?... HTTP/1.1` splits on
					// spaces; index 1 is the target including its query string.
					string target = reader.ReadLine().Split(' ')[1];
					// Consumes header lines up to the blank line that ends the request head, so
					// the reply is written only after the full request is read.
					while (reader.ReadLine().Length > 0)
					{
					}
					lock (targets)
						targets.Add(target);
					byte[] data = Encoding.UTF8.GetBytes(body);
					// Content-Length counts UTF-8 bytes, not characters. `Connection: close` tells
					// the client this connection carries one response.
					ssl.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " + data.Length + "\r\nConnection: close\r\n\r\n"));
					ssl.Write(data);
				}
			}
		}

		public void Dispose()
		{
			// Frees port 5025 for the next test's server.
			listener.Stop();
		}
	}

	/// <summary>Frames until the result is in (a frame waits at most 0.1 s for a pending request).</summary>
	static void WaitFor(Func<bool> done)
	{
		// Gives up after 100 tries (about 10 s) without failing itself; the assertion that follows
		// reports the timeout.
		for (int i = 0; i < 100 && !done(); i++)
			Host.Wait(0.1f);
	}

	[Fact]
	public void DeviceAddressAndRankingComeFromTheHttpsDataServer()
	{
		Login();
		// `tk` reappears as `token=tk` in both expected request targets.
		Game.playerModel.token = "tk";
		string remoteHost = Config.remoteHost;
		Config.remoteHost = "localhost";
		try
		{
			using (HttpsServer server = new HttpsServer("[{\"data\":{\"macCode\":\"AA:BB:CC\"}}]",
				"[{\"data\":{\"user_fighting_capacity_rank\":[{\"rank\":\"1\",\"iconType\":\"0\",\"icon\":\"\",\"uname\":\"Ann\",\"sex\":\"0\",\"circleName\":\"c1\",\"user_fighting_capacity\":\"900\"},"
				+ "{\"rank\":\"2\",\"iconType\":\"1\",\"icon\":\"i.png\",\"uname\":\"Bob\",\"sex\":\"1\",\"circleName\":\"c2\",\"user_fighting_capacity\":\"800\"}]}}]"))
			{
				Run("send Encryption encryptionCallBack DownloadMac@p1");
				WaitFor(() => Game.playerModel.bleAddress != "");
				// The served `AA:BB:CC` comes back without its colons.
				Assert.Equal("AABBCC", Game.playerModel.bleAddress);

				Run("send Encryption encryptionCallBack DownloadRank@p2");
				WaitFor(() => Game.gamePlayModel.rankBool);
				Assert.Equal(2, Game.rankingList.Count);
				RankModel second = Game.rankingList[1];
				// `rank` is compared as the int 2 while the other fields stay strings, so only
				// rank is converted from the JSON text.
				Assert.Equal(new object[] { 2, "1", "i.png", "Bob", "1", "c2", "800" },
					new object[] { second.rank, second.iconType, second.icon, second.uname, second.sex, second.circleName, second.user_fighting_capacity });
				Assert.Equal("Ann", Game.rankingList[0].uname);
				// The mac request uses pid 20051 and the rank request pid 20001; the text after
				// `@` in each command becomes `param`.
				Assert.Equal(new[] { "/QyServer/qy.json?pid=20051&token=tk&userCode=1007&param=p1", "/QyServer/qy.json?pid=20001&token=tk&userCode=1007&param=p2" }, server.targets);
			}
		}
		finally
		{
			Config.remoteHost = remoteHost;
		}
	}

	[Fact]
	public void SpectatorSeesBothPlayersTheirTimeBarsTheWinnerAndLeaves()
	{
		Login();
		Run("click HomePageUI/HomePageOnClick UIActive Integral_Button");
		Assert.Contains("smartExtension(get_spectators_list, , )", Calls);
		Run("send SmartFoxCallBack smartCallbackGetSpectatorsList [{\"roomNum\":\"R77\"},{\"roomNum\":\"R78\"}]",
			"tap OtherUI/Spectator/Grid/R78/Spectator_Button");
		Assert.Equal("R78", Label("OtherUI/Spectator/Grid/R78/RoomNum_Label"));
		Assert.Contains("smartPlayerToSpectator(R78)", Calls);
		Run("send SmartFoxCallBack smartCallbackPlayerToSpectator PLAYER_TO_SPECTATOR", "wait 0.1");
		Assert.True(Active("SpectatorUI/GameUI"));
		Assert.False(Active("SpectatorUI/SpectatorGameOver"));
		Assert.False(Active("HomePageUI"));
		Assert.Contains("smartPlayerUserAttribute(R78)", Calls);
		Assert.Contains("smartRoomAttribute(R78, spectator_reconnectInfo)", Calls);

		// Uid 11 (Ann, sex 0) is the player whose turn it is via `changeUserCode`. Round times 15
		// and 6 give bar values 0.5 and 0.2, consistent with a 30 s round.
		Run("send SmartFoxCallBack smartCallbackPlayerUserAttribute [{\"uid\":\"11\",\"playerName\":\"Ann\",\"playerSex\":\"0\"},{\"uid\":\"12\",\"playerName\":\"Bob\",\"playerSex\":\"1\"}]",
			"send SmartFoxCallBack smartCallbackRoomAttribute {\"changeUserCode\":\"11\",\"gameMode\":\"1\"}",
			"send SmartFoxCallBack smartCallbackCountTimeResponse {\"uid\":\"11\",\"roundTime\":\"15\"}",
			"send SmartFoxCallBack smartCallbackCountTimeResponse {\"uid\":\"12\",\"roundTime\":\"6\"}",
			"wait 1.1");
		const string title = "SpectatorUI/GameUI/Match_Title/";
		Assert.Equal("Ann", Label(title + "MyData/UserName"));
		Assert.Equal("Bob", Label(title + "OtherData/UserName"));
		// Sex "0" maps to the woman texture and "1" to the man texture.
		Assert.Equal("woman", Obj(title + "MyData/Head").GetComponent<UITexture>().mainTexture.name);
		Assert.Equal("man", Obj(title + "OtherData/Head").GetComponent<UITexture>().mainTexture.name);
		// Only the side whose uid matches `changeUserCode` shows its time bar.
		Assert.True(Active(title + "MyData/TimeProgress"));
		Assert.False(Active(title + "OtherData/TimeProgress"));
		Assert.Equal(0.5f, Obj(title + "MyData/TimeProgress").GetComponent<UIProgressBar>().value, 3);
		Assert.Equal(0.2f, Obj(title + "OtherData/TimeProgress").GetComponent<UIProgressBar>().value, 3);

		// The server update renames uid 11 to Annie before game over, so the result label shows
		// the new name while Bob's model keeps his.
		Run("send SmartFoxCallBack smartCallbackSpectatorServer {\"uid\":\"11\",\"playerName\":\"Annie\"}",
			"send SmartFoxCallBack smartCallbackSpectatorGameOver 11");
		Assert.False(Active("SpectatorUI/GameUI"));
		Assert.True(Active("SpectatorUI/SpectatorGameOver"));
		Assert.Equal("Annie", Label("SpectatorUI/SpectatorGameOver/Label"));
		Assert.Equal("Bob", Game.spectatorPlayerModelAnother.playerName);

		Run("click SpectatorUI OnActive Back_Button");
		Assert.Contains("smartExtension(spectators_leave_room_events, roomName, R78)", Calls);
		// The leave confirmation closes SpectatorUI, returns to the room list and rejoins the
		// lobby.
		Run("send SmartFoxCallBack smartCallbackSpectatorsLeaveRoom 1");
		Assert.False(Active("SpectatorUI"));
		Assert.True(Active("HomePageUI") && Active("ScrollView/Room"));
		Assert.Contains("smartJoinReconnectRoom(lobby)", Calls);
	}

	[Fact]
	public void SpectatingAGameThatEndedToastsAndAsksTheListAgain()
	{
		Login();
		// The error status shows a toast, asks for the spectators list again and never opens
		// SpectatorUI.
		Run("send SmartFoxCallBack smartCallbackPlayerToSpectator PLAYER_TO_SPECTATOR_ERROR", "wait 0.1");
		Assert.True(Active("Toast"));
		Assert.Equal(StringConfig.player_to_spectator_error, Label("Toast"));
		Assert.Contains("smartExtension(get_spectators_list, , )", Calls);
		Assert.False(Active("SpectatorUI"));
		Assert.True(Active("HomePageUI"));
	}

	[Fact]
	public void PlayerInfoDataAndSpectatorsListAreParsed()
	{
		Run("send SmartFoxCallBack smartCallbackHistoryInfo {\"win\":\"3\",\"lose\":\"1\"}",
			"send SmartFoxCallBack smartCallbackBattleinfo [{\"uname\":\"Bob\",\"result\":\"1\"}]",
			"send SmartFoxCallBack smartCallbackLastHistory [{\"score\":\"2:1\"}]",
			"send SmartFoxCallBack smartCallbackFollowList [{\"uid\":\"12\"},{\"uid\":\"13\"}]",
			"send SmartFoxCallBack smartCallbackGetSpectatorsList [{\"roomNum\":\"r8\"}]",
			"send SmartFoxCallBack smartCallbackGetSpectatorsList [{\"roomNum\":\"r9\"},{\"roomNum\":\"r10\"}]");
		Assert.Equal("3", (string)Game.historyInfo["win"]);
		Assert.Equal("Bob", (string)Game.battleInfo[0]["uname"]);
		Assert.Equal("2:1", (string)Game.lastHistory[0]["score"]);
		Assert.Equal(2, Game.followList.Count);
		Assert.Equal("13", (string)Game.followList[1]["uid"]);
		Assert.Equal(new[] { "r9", "r10" }, Game.spectatorsList.ConvertAll(s => s.roomNum));
		Transform grid = Obj("OtherUI/Spectator/Grid").transform;
		Assert.Equal(new[] { "r9", "r10" }, new[] { grid.GetChild(0).name, grid.GetChild(1).name });
		Assert.Equal(2, grid.childCount);
	}
}
