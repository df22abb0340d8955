/*
 * Starts the game server process once per test class through xUnit's class fixture, waits for its
 * listening line and collects what it prints, so tests can look up the user and analytics rows
 * their requests create. Each test routes HttpClient's default proxy at the server, or at a port
 * with nothing listening, then drives the scene through registration and step scripts made of GPS
 * and accelerometer commands.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The game server stand-in, started on a free loopback port, with the scripts' HTTP and HTTPS pointed at it
/// through the proxy setting and its certificate trusted; it keeps the rows that the server prints.</summary>
public sealed class GameServer : IDisposable
{
	readonly Process process;
	readonly List<string> rows = new List<string>();
	public readonly int port = FreePort();

	public GameServer()
	{
		// The same temporary path goes to the server as --certificate and to SSL_CERT_FILE in this
		// process.
		string certificate = Path.GetTempFileName();
		setenv("SSL_CERT_FILE", certificate, 1);
		process = Process.Start(new ProcessStartInfo("dotnet", $"GameServer.dll --urls http://127.0.0.1:{port} --certificate {certificate}")
		{
			RedirectStandardOutput = true,
			WorkingDirectory = AppContext.BaseDirectory,
		});
		// Lines arrive on another thread, so rows is locked here and in Printed; the null Data
		// that ends the stream is filtered there.
		process.OutputDataReceived += (sender, e) => { lock (rows) rows.Add(e.Data); };
		process.BeginOutputReadLine();
		// Polls up to 100 times every 100 ms, about ten seconds, for the listening line, then
		// returns whether or not it appeared.
		for (int i = 0; i < 100 && !Printed().Any(row => row.Contains("Now listening")); i++)
			Thread.Sleep(100);
	}

	/// <summary>Sets the variable where TLS reads it, in the process's own environment.</summary>
	[DllImport("libc")]
	static extern int setenv(string name, string value, int overwrite);

	public static int FreePort()
	{
		// Port 0 lets the system pick a free loopback port; the listener stops at once so the
		// number can be given to the server or used as a closed port.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	public string[] Printed()
	{
		lock (rows)
			return rows.Where(row => row != null).ToArray();
	}

	/// <summary>
	/// xUnit disposes the fixture after the class's tests, ending the server.
	/// </summary>
	public void Dispose() => process.Kill();
}

/// <summary>Sends the requests of one scheme to the server and the others to a closed port.</summary>
sealed class SchemeProxy : IWebProxy
{
	readonly string scheme;
	/// <summary>
	/// Nothing listens on closed once FreePort stops its listener, so requests routed there are
	/// refused.
	/// </summary>
	readonly Uri server, closed = new Uri($"http://127.0.0.1:{GameServer.FreePort()}");

	public SchemeProxy(string scheme, int port)
	{
		this.scheme = scheme;
		server = new Uri($"http://127.0.0.1:{port}");
	}

	public ICredentials Credentials { get; set; }
	/// <summary>
	/// Only the scheme is compared: built with https, every plain http request goes to the closed
	/// port.
	/// </summary>
	public Uri GetProxy(Uri destination) => destination.Scheme == scheme ? server : closed;
	/// <summary>
	/// Never bypassing keeps loopback hosts going through GetProxy too.
	/// </summary>
	public bool IsBypassed(Uri host) => false;
}

public class ServerTests : IClassFixture<GameServer>
{
	/// <summary>
	/// After the team pick, TeamNext, 1.5 s for the slide, StepButton to start the run, then 27.5 s
	/// at rest.
	/// </summary>
	const string Register = "type NameInput Bob\ntap NameNext\ntap CountryDrop\ntype CountryItem MALAYSIA\ntap CountryItem\nwait 0.5\n" +
		"tap CountryNext\ntap TeamDrop\ntype TeamItem AVENGERS\ntap TeamItem\nwait 0.1\ntap TeamNext\nwait 1.5\ntap StepButton\nwait 27.5\n";
	readonly GameServer server;

	public ServerTests(GameServer server)
	{
		this.server = server;
		// The fixture outlives each test, so the proxy is reset here in case an earlier test
		// replaced it.
		HttpClient.DefaultProxy = new WebProxy($"http://127.0.0.1:{server.port}");
		App.Start();
	}

	/// <summary>A second's walk of one accelerometer peak, while the GPS position changes or with the GPS still. The GPS
	/// flags movement for up to a second after a change; Register and each step keep the change mid-second. Register's
	/// run starts at rest for the step filter's slow average to settle.</summary>
	static string Step(bool moving, float latitude = 3.139f) =>
		(moving ? $"gps {latitude} 101.6869\n" : "") + "wait 0.05\naccel 0 0 -1.2\nwait 0.45\naccel 0 0 -1\nwait 0.5\n";

	/// <summary>
	/// The trailing space in "user " keeps the prefix to user rows only.
	/// </summary>
	string[] Rows(string table) => server.Printed().Where(row => row.StartsWith(table)).ToArray();

	/// <summary>The table's row of that number, once the server has printed it.</summary>
	string Row(string table, int number)
	{
		// Waits up to 100 times 50 ms, five seconds, for the row; if it never comes,
		// ElementAtOrDefault gives null and the assertion fails on the comparison.
		for (int i = 0; i < 100 && Rows(table).Length < number; i++)
			Thread.Sleep(50);
		return Rows(table).ElementAtOrDefault(number - 1);
	}

	[Fact]
	public void TeamNextRegistersThePlayerAndReadsBackItsIdOverHttps()
	{
		// Users are counted before registering because the server numbers them in sequence, so the
		// new id is that count plus one.
		Assert.Contains("ERROR: Team Not Select!", App.Run("tap TeamNext\nwait 0.1"));
		int users = Rows("user ").Length;
		HttpClient.DefaultProxy = new SchemeProxy("https", server.port);

		App.Run(Register);
		PlayerManager player = App.Get<PlayerManager>("PlayerManager");
		Assert.Matches("^[a-z0-9]{20}$", player.password);
		Assert.Equal(users + 1, player.user_id);
		// MALAYSIA and AVENGERS are sent as country_id 106 and team_id 9, with the generated
		// 20-character password.
		Assert.Equal($"user {users + 1}: country_id=106 team_id=9 name=Bob password={player.password}", Row("user ", users + 1));
		Assert.Equal(-1100f, App.X("Canvas03"));
		Assert.Equal(123f, App.X("Step04"));
	}

	[Fact]
	public void RunCountsStepsWhileTheGpsMovesAndUploadsTheNewOnes()
	{
		int analytics = Rows("analytics").Length;
		// Two moving steps at new latitudes count 2; wait 1 lets the movement flag lapse, so the
		// still step adds nothing; StepButton then stops the run, uploads step=2 and shows START
		// RUN again.
		App.Run(Register + Step(true, 3.1391f) + Step(true, 3.1392f) + "wait 1\n" + Step(false) + "tap StepButton\nwait 0.1");
		int user = App.Get<PlayerManager>("PlayerManager").user_id;
		Assert.Equal($"analytics {analytics + 1}: user_id={user} team_id=9 step=2", Row("analytics", analytics + 1));
		Assert.Equal("2", App.Get<TextMesh>("StepText").text);
		Assert.Equal("2", App.Get<UnityEngine.UI.Text>("CameraSteps").text);
		Assert.Equal("2", App.Get<UnityEngine.UI.Text>("SummarySteps").text);
		Assert.Equal("START RUN", App.Get<TextMesh>("RunText").text);

		// The second run uploads only its one new step, while the total shown becomes 3.
		App.Run("tap StepButton\nwait 1\n" + Step(true, 3.1393f) + "tap StepButton\nwait 0.1");
		Assert.Equal($"analytics {analytics + 2}: user_id={user} team_id=9 step=1", Row("analytics", analytics + 2));
		Assert.Equal("3", App.Get<TextMesh>("StepText").text);
	}

	[Fact]
	public void LogOutUploadsUnsentStepsThenResetsThePlayerAndPages()
	{
		int analytics = Rows("analytics").Length;
		App.Run(Register + Step(true, 3.1394f));
		int user = App.Get<PlayerManager>("PlayerManager").user_id;

		// Logout uploads the unsent step before clearing the player fields, inputs, texts and page
		// positions.
		App.Run("tap Logout\nwait 1.5");
		Assert.Equal($"analytics {analytics + 1}: user_id={user} team_id=9 step=1", Row("analytics", analytics + 1));
		PlayerManager player = App.Get<PlayerManager>("PlayerManager");
		Assert.Equal((0, 0, 0, null), (player.user_id, player.country_id, player.team_id, player.name));
		Assert.Equal("", App.Get<UnityEngine.UI.InputField>("NameInput").text);
		Assert.Equal("SELECT COUNTRY", App.Get<UnityEngine.UI.Text>("CountryDrop").text);
		Assert.Equal("SELECT TEAM", App.Get<UnityEngine.UI.Text>("TeamDrop").text);
		Assert.Equal("0", App.Get<TextMesh>("StepText").text);
		Assert.Equal("START RUN", App.Get<TextMesh>("RunText").text);
		Assert.Equal(new[] { 2.2f, 2.2f, 1100f, 1100f, 123f, 420f }, new[] { "Canvas00", "Canvas01", "Canvas02", "Canvas03", "BgDesign", "Step04" }.Select(App.X));
	}

	[Fact]
	public void WithTheServerDownARunsStopLogsTheErrorStoresNothingAndTheNextStopSendsItsSteps()
	{
		int stored = server.Printed().Length;
		// Both registration and the stop fail with Connection refused, so the server prints
		// nothing and user_id stays 0.
		HttpClient.DefaultProxy = new WebProxy($"http://127.0.0.1:{GameServer.FreePort()}");
		string log = App.Run(Register + Step(true) + "tap StepButton\nwait 0.1");
		Assert.Equal(2, Regex.Matches(log, "Connection refused").Count);
		Assert.Equal(stored, server.Printed().Length);

		int analytics = Rows("analytics").Length;
		HttpClient.DefaultProxy = new WebProxy($"http://127.0.0.1:{server.port}");
		App.Run("tap StepButton\nwait 1\n" + Step(true, 3.1395f) + "tap StepButton\nwait 0.1");
		// The failed stop's step is kept and sent with the new one: 1 + 1 gives step=2.
		Assert.Equal($"analytics {analytics + 1}: user_id=0 team_id=9 step=2", Row("analytics", analytics + 1));
	}
}
