// Stand-in for the game's high-score server: score_add.php stores a name and gold, score_read.php lists the best.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class ScoresServer
{
	static readonly List<KeyValuePair<string, int>> scores = new List<KeyValuePair<string, int>>();

	public static void Main(string[] args)
	{
		TcpListener listener = Start(args.Length > 0 ? int.Parse(args[0]) : 8071);
		Console.WriteLine("scores server on " + listener.LocalEndpoint);
		Thread.Sleep(Timeout.Infinite);
	}

	// Listens on 127.0.0.1; port 0 takes a free one.
	public static TcpListener Start(int port)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		new Thread(() => { while (true) try { Serve(listener.AcceptTcpClient()); } catch (Exception e) { Console.WriteLine(e.Message); } }) { IsBackground = true }.Start();
		return listener;
	}

	static void Serve(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			StreamReader reader = new StreamReader(stream, Encoding.UTF8);
			string target = reader.ReadLine().Split(' ')[1];
			int length = 0;
			for (string header = reader.ReadLine(); !string.IsNullOrEmpty(header); header = reader.ReadLine())
				if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(header.Substring(15).Trim());
			char[] body = new char[length];
			for (int read = 0; read < length; ) read += reader.Read(body, read, length - read);
			Dictionary<string, string> form = new string(body).Split('&').Where(p => p.Contains('='))
				.ToDictionary(p => WebUtility.UrlDecode(p.Split('=')[0]), p => WebUtility.UrlDecode(p.Split('=')[1]));
			string status = "200 OK", answer;
			lock (scores)
			{
				if (target.EndsWith("/score_add.php"))
				{
					scores.Add(new KeyValuePair<string, int>(form["name"], int.Parse(form["gold"])));
					answer = "done";
				}
				else if (target.EndsWith("/score_read.php"))
					answer = string.Join("\n", scores.OrderByDescending(s => s.Value).Take(int.Parse(form["limit"])).Select(s => s.Key + " " + s.Value));
				else
				{
					status = "404 Not Found";
					answer = "";
				}
			}
			byte[] content = Encoding.UTF8.GetBytes(answer);
			byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/plain\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
			stream.Write(head, 0, head.Length);
			stream.Write(content, 0, content.Length);
		}
	}
}
