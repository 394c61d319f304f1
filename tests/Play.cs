using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's scenes and types commands into them, as a user does.
static class Play {
	// The Date that the test's own time server on 127.0.0.1 sends.
	public static DateTime ServerDate = DateTime.UtcNow;
	static string m_TimeUrl;

	public static void Scene(string name) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Load(name);
		if (name == "game") {
			Component<DailyTime>("DailyTime").m_TimeServerUrl = TimeUrl();
		}
	}

	// What the commands printed; a script's exception fails the test.
	public static string Run(params string[] commands) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			foreach (string command in commands) {
				Program.Run(command);
			}
		} finally {
			Console.SetOut(console);
		}
		Assert.DoesNotContain("rror: ", output.ToString());
		return output.ToString();
	}

	public static string Get(string obj, string member) {
		return Run("get " + obj + " " + member).Trim();
	}

	public static T Component<T>(string obj) where T : Component {
		return GameObject.Find(obj).GetComponent<T>();
	}

	public static int Count(string name) {
		return Array.FindAll(Host.Objects, go => go.name == name).Length;
	}

	static string TimeUrl() {
		if (m_TimeUrl == null) {
			TcpListener server = new TcpListener(IPAddress.Loopback, 0);
			server.Start();
			m_TimeUrl = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/";
			Thread thread = new Thread(() => {
				while (true) {
					using (TcpClient client = server.AcceptTcpClient()) {
						NetworkStream stream = client.GetStream();
						stream.Read(new byte[4096], 0, 4096);
						byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nDate: " + ServerDate.ToString("r")
							+ "\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
						stream.Write(answer, 0, answer.Length);
					}
				}
			});
			thread.IsBackground = true;
			thread.Start();
		}
		return m_TimeUrl;
	}
}
