/*
 * Drives the menu scene: the player name, the saved diamonds, the ball shop with its prices, locks
 * and choice, and the online score list. The shop tests set PlayerPrefs before Load, and the
 * online test posts a score from level1 through a local proxy before reading the list.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
  static _elevator_ball_select Shop { get { return Get<_elevator_ball_select>("shop"); } }
  static string Text(string name) { return Get<Text>(name).text; }

  [Fact]
  public void NameIsAGuestUntilSaved()
  {
    Load("menu");
    Assert.StartsWith("guest", Get<InputField>("name").text);
    Do("type name Anna", "send camera savename");
    Load("menu");
    Assert.Equal("Anna", Get<InputField>("name").text);
  }

  [Fact]
  public void ShowsTheSavedDiamonds()
  {
    PlayerPrefs.SetInt("diamonds", 42);
    Load("menu");
    Assert.Equal("42", Text("diamonds"));
  }

  [Fact]
  public void ShopOpensOnTheChoiceAndStepsRound()
  {
    PlayerPrefs.SetInt("auswahl", 7);
    Load("menu");
    Assert.Equal("Love", Text("ballname"));
    // The choice saved in auswahl decides which ball the shop opens on.
    Assert.Equal("600", Text("price"));
    Assert.True(Player.Find("lock").activeSelf);
    // BallNames is sent after each step before the labels are read.
    Do("send shop nextball", "send shop BallNames");
    Assert.Equal("Baseball", Text("ballname"));
    Assert.False(Player.Find("lock").activeSelf);
    Do("send shop lastball", "send shop BallNames");
    Assert.Equal("Love", Text("ballname"));
  }

  [Fact]
  public void BuyingTakesThePriceOnlyWhenThereIsEnough()
  {
    PlayerPrefs.SetInt("diamonds", 149);
    PlayerPrefs.SetInt("auswahl", 1);
    Load("menu");
    Assert.Contains("sound myerror", Do("send shop UnlockedBall"));
    Assert.Equal(149, PlayerPrefs.GetInt("diamonds"));
    PlayerPrefs.SetInt("diamonds", 150);
    Load("menu");
    Assert.Contains("sound buysound", Do("send shop UnlockedBall"));
    // 149 diamonds are refused and 150 leave 0, so ball 1 costs exactly 150.
    Assert.Equal("0", Text("diamonds"));
    Assert.False(Player.Find("lock").activeSelf);
    Load("menu");
    Assert.True(Shop.gekauft[1]);
    Assert.Equal(0, PlayerPrefs.GetInt("diamonds"));
  }

  [Fact]
  public void AuswahlSavesABoughtBallAndMovesTheCamera()
  {
    PlayerPrefs.SetInt("auswahl", 2);
    Load("menu");
    Assert.Contains("sound myerror", Do("send shop auswahl"));
    Assert.Equal(2, PlayerPrefs.GetInt("auswahl"));
    // Two lastball steps go from ball 2 to ball 0, which can be chosen.
    Do("send shop lastball", "send shop lastball", "send shop auswahl", "wait 2");
    Assert.Equal(0, PlayerPrefs.GetInt("auswahl"));
    Assert.True(Vector3.Distance(At("camera").position, At("nextpoin").position) < 0.1f);
  }

  [Fact]
  public void OnlineListShowsPostedScores_OrDatabaseOffline()
  {
    IWebProxy proxy = HttpClient.DefaultProxy;
    try
    {
      // Routes the game's requests through a local HighscoreServer on a free port; the finally
      // block puts the old proxy back.
      HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + HighscoreServer.Start(0));
      PlayerPrefs.SetString("spielername", "Anna");
      // The starting tap and all 38 diamonds would give 7 + 38 × 15 = 577 before the X ends the
      // run.
      Load("level1", new string('D', 38) + "X");
      Do("send camera startgame", "tap", "wait 12");
      int posted = PlayerPrefs.GetInt("bestscore");
      Assert.InRange(posted, 501, 600);
      Load("menu");
      Do("send camera readdata", "wait 0.1");
      Assert.Contains("Anna  " + posted, Rows());

      // Starting and stopping a listener yields a port that nothing listens on, so readdata fails
      // and must show a single offline row.
      TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
      closed.Start();
      closed.Stop();
      HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port);
      Do("send camera readdata", "wait 0.1");
      Assert.Equal(new[] { "Database  Offline" }, Rows());
    }
    finally { HttpClient.DefaultProxy = proxy; }
  }

  /// <summary>
  /// Reads the text of each row under content, in child order.
  /// </summary>
  static string[] Rows() { return At("content").Cast<Transform>().Select(row => row.GetComponent<Text>().text).ToArray(); }
}
