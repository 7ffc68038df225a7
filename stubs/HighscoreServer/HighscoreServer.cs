// Stand-in for the game's highscore server (add.php and highscore.php), not the server itself: a
// small HTTP server on 127.0.0.1 that keeps the scores in memory. It answers requests in proxy
// form too, so the game keeps its fixed URLs and reaches it through http_proxy.
// Start: dotnet run --project stubs/HighscoreServer -- PORT (8099 when none is given).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

public static class HighscoreServer
{
  static readonly List<KeyValuePair<string, int>> scores = new List<KeyValuePair<string, int>>();

  public static void Main(string[] args)
  {
    int port = Start(args.Length > 0 ? int.Parse(args[0]) : 8099);
    Console.WriteLine("highscore server on 127.0.0.1:" + port);
    Thread.Sleep(Timeout.Infinite);
  }

  // Port 0 takes a free one; returns the port.
  public static int Start(int port)
  {
    TcpListener listener = new TcpListener(IPAddress.Loopback, port);
    listener.Start();
    Task.Run(() => { while (true) Answer(listener.AcceptTcpClient()); });
    return ((IPEndPoint)listener.LocalEndpoint).Port;
  }

  // add.php?name=..&score=.. keeps the pair; highscore.php answers the pairs, best first, as name|score,
  static void Answer(TcpClient client)
  {
    using (client)
    {
      NetworkStream stream = client.GetStream();
      StreamReader reader = new StreamReader(stream);
      Uri url = new Uri(new Uri("http://127.0.0.1/"), reader.ReadLine().Split(' ')[1]);
      while (reader.ReadLine() != "") { }
      var query = HttpUtility.ParseQueryString(url.Query);
      string body = null;
      if (url.AbsolutePath.EndsWith("/add.php"))
      {
        scores.Add(new KeyValuePair<string, int>(query["name"], int.Parse(query["score"])));
        body = "";
      }
      else if (url.AbsolutePath.EndsWith("/highscore.php"))
        body = string.Concat(scores.OrderByDescending(s => s.Value).Select(s => s.Key + "|" + s.Value + ","));
      byte[] content = Encoding.UTF8.GetBytes(body ?? "not found");
      stream.Write(Encoding.ASCII.GetBytes((body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK")
        + "\r\nContent-Type: text/plain\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n"));
      stream.Write(content);
    }
  }
}
