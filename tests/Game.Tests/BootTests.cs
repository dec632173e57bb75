// Issue 3: the start from the boot scene (jobs 1, 2, 3), run through the built player.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

public class BootTests
{
	[Fact]
	public void PrivacyConsentLeadsToMainMenuAndIsRememberedOnTheNextStart()
	{
		PlayerRun first = PlayerRun.Start("wait 1; show; tap StartButton; wait 5; show");
		Assert.Contains("[ads] banner created (placeholder-banner-phone)", first.Output);
		Assert.Contains("StartButton: START", first.Output);
		Assert.Contains("See details.", first.Output);
		Assert.Contains("scene: MainMenu", first.Output);
		Assert.Equal(1, first.Pref("smigielko"));

		// The second run reuses the first run's prefs file, so the consent stored as "smigielko" =
		// 1 sends it to MainMenu without showing StartButton.
		PlayerRun second = PlayerRun.Start("wait 5; show", prefsFile: first.PrefsFile);
		Assert.Contains("[scene] MainMenu", second.Output);
		Assert.DoesNotContain("StartButton", second.Output);
	}

	[Fact]
	public void PolicyDetailsComeFromTheServerOrElseFromTheLocalCopy()
	{
		int port = FreePort();
		using (HttpListener server = new HttpListener())
		{
			server.Prefixes.Add("http://127.0.0.1:" + port + "/");
			server.Start();
			Task.Run(() => Serve(server));
			// With no connection on the device, the reachable server goes unasked.
			Dictionary<string, string> offlineEnv = Hosts(port);
			offlineEnv["PLAYER_OFFLINE"] = "1";
			PlayerRun offline = PlayerRun.Start("wait 1; tap SeeDetails; wait 1; show", env: offlineEnv);
			Assert.Contains("Paragraph(Clone): By tapping Start you accept this policy.", offline.Output);
			Assert.DoesNotContain("InitialText:", offline.Output);

			PlayerRun online = PlayerRun.Start("wait 1; tap SeeDetails; wait 1; show; tap AcceptButton; wait 5; show", env: Hosts(port));
			// Each paragraph of the served text is expected as its own Paragraph(Clone) line;
			// removing "\r" lets the check hold whatever line endings the output uses.
			Assert.Contains("Paragraph(Clone): Served policy\nParagraph(Clone): Second paragraph.", online.Output.Replace("\r", ""));
			Assert.DoesNotContain("By tapping Start", online.Output);
			Assert.Contains("[scene] MainMenu", online.Output);
		}
	}

	[Fact]
	public void RemindersAreScheduledOnEveryLaunchAfterTheOldOnesAreCleared()
	{
		PlayerRun first = PlayerRun.Start("wait 1");
		Assert.Contains("_scheduleNotification(1, \"\", ", first.Output);
		Assert.Contains("\"We haven't seen you for a while.\", \"Stop dreaming start winning!\"", first.Output);
		Assert.Contains("_scheduleRepeatingNotification(5, \"\", ", first.Output);
		Assert.Contains("604800000, \"It's been a while\", \"Long time no see!\", \"Play now!\"", first.Output);

		// The next launch clears them and schedules them again, from its own date.
		PlayerRun next = PlayerRun.Start("wait 1", prefsFile: first.PrefsFile);
		// Cutting the output at the clear call makes the two checks see only what was scheduled
		// after it; if no clear call is logged, IndexOf gives -1 and Substring throws, which fails
		// the test.
		string scheduled = next.Output.Substring(next.Output.IndexOf("NotificationUnityPlugin._clearAll(True)"));
		Assert.Contains("_scheduleNotification(1, \"\", ", scheduled);
		Assert.Contains("_scheduleRepeatingNotification(5, \"\", ", scheduled);
	}

	// The probe's host and the policy's host, pointed at this machine.
	private static Dictionary<string, string> Hosts(int port)
	{
		string local = "127.0.0.1:" + port;
		return new Dictionary<string, string> { { "PLAYER_HOSTS", "google.com=" + local + ",marketing.example=" + local } };
	}

	private static int FreePort()
	{
		// Port 0 makes the system pick a free loopback port; the listener is stopped right away so
		// HttpListener can bind it, and the port is known to be free only at that moment.
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	// Answers the probe and the policy's URL until the listener is closed.
	private static void Serve(HttpListener server)
	{
		// When the using block closes the listener, GetContext throws, and the catch lets the loop
		// end quietly.
		try
		{
			while (server.IsListening)
			{
				HttpListenerContext c = server.GetContext();
				// Any other path, such as the probe's, gets "ok", and every answer goes out with
				// HttpListener's default 200 status.
				string body = c.Request.Url.AbsolutePath == "/privacy_policy.txt" ? "Served policy\r\n\r\nSecond paragraph." : "ok";
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				c.Response.OutputStream.Write(bytes, 0, bytes.Length);
				c.Response.Close();
			}
		}
		catch (Exception)
		{
		}
	}
}
