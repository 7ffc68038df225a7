/*
 * Plays the endless scene through the Load and Do commands of SceneTest and checks the countdown,
 * the 30 generated tiles, tile recycling, diamonds, speed steps, death and the generator's reset
 * messages. Go waits out the countdown so that later taps steer, and Gen exposes the generator's
 * tiles and lastcube.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EndlessTests : SceneTest
{
  static _MapGen Gen { get { return Get<_MapGen>("generator"); } }

  /// <summary>
  /// Waits 2.1 s after letsgo, just past the countdown4 step seen at 2 s, so that a test's first
  /// tap already steers.
  /// </summary>
  static void Go()
  {
    Load("endless");
    Do("send ball letsgo", "wait 2.1");
  }

  [Fact]
  public void CountdownPlaysAndTapsSteerOnlyAfterGo()
  {
    Load("endless");
    Assert.Contains("countdown2", Do("send ball letsgo"));
    Assert.Contains("countdown3", Do("wait 1", "tap"));
    Assert.Equal(0, Ball.direction);
    Assert.Contains("countdown4", Do("wait 1"));
    Do("tap");
    Assert.Equal(1, Ball.direction);
  }

  [Fact]
  public void MapGenLaysAPathOfAnzahlTiles()
  {
    Load("endless");
    Transform[] tiles = Gen.objects;
    Assert.Equal(30, tiles.Length);
    // Starting at the origin, the first tile must lie one unit from it and each later tile one
    // unit from the one before.
    Vector3 last = new Vector3(0, 0, 0);
    for (int i = 0; i < tiles.Length; i++)
    {
      Assert.Equal(i.ToString(), tiles[i].name);
      Assert.Equal("auto", tiles[i].gameObject.tag);
      Assert.Equal("ordner", tiles[i].parent.name);
      Vector3 step = tiles[i].position - last;
      // Only a unit step along +x or +z passes: (1,0,0) does, while (2,0,-1) sums to 1 but fails
      // the product test, and so does (0.5,0,0.5).
      Assert.True(step.x + step.z == 1 && step.y == 0 && step.x * step.z == 0);
      last = tiles[i].position;
    }
    Assert.All(tiles.SelectMany(t => t.Cast<Transform>()), diamond => Assert.Equal("collect", diamond.gameObject.tag));
  }

  [Fact]
  public void RolledOverTileMovesAheadOfTheTrack()
  {
    Go();
    // Resting 0.8 above tile 0, the height the ball keeps on tiles in LevelTests, makes that tile
    // the last one rolled over.
    At("ball").position = At("0").position + new Vector3(0, 0.8f, 0);
    Do("wait 0.02");
    Assert.Equal("0", Gen.lastcube);
    Vector3 head = At("generator").position;
    Do("wait 2.5");
    Assert.Equal(At("generator").position, At("0").position);
    Assert.Equal(1, Vector3.Distance(head, At("0").position), 3);
  }

  [Fact]
  public void DiamondHidesScoresAndComesBack()
  {
    Go();
    Transform diamond = Engine.objects.First(o => o.tag == "collect").transform;
    At("ball").position = diamond.position - new Vector3(0.3f, 0, 0);
    Do("wait 0.02");
    Assert.False(diamond.gameObject.activeSelf);
    Assert.Equal(1, PlayerPrefs.GetInt("diamonds"));
    Do("wait 3");
    Assert.True(diamond.gameObject.activeSelf);
    Assert.Equal(15, Score.highscore);
  }

  [Fact]
  public void EachThirtyTurnsRaiseTheSpeed()
  {
    Go();
    At("ball").position = new Vector3(0, 50, 0); // high above, so that it doesn't fall off during the taps
    // The 61 taps pass 30 and 60 turns, so the expected score is 7 per tap plus 10 twice: 427 + 20
    // = 447.
    for (int i = 0; i < 61; i++) Do("tap");
    Do("wait 0.5");
    Assert.Equal(3.6f, Ball.geschw, 3);
    Assert.Equal(3.6f, Ball.standartspeed, 3);
    Assert.Equal(61 * 7 + 2 * 10, Score.highscore);
  }

  [Fact]
  public void DeathShowsTheMenuAtTheDeathSpot()
  {
    Go();
    // W parks the ball after the single tap, whose 7 points are what the menu and the best score
    // later show.
    Do("tap", "key W 0.02");
    At("ball").position = new Vector3(-3, 0.8f, 0); // parked beside the track
    string output = Do("wait 2");
    Assert.Contains("sound fail2", output);
    Assert.False(Ball.go);
    Assert.Null(At("camera").parent);
    Assert.Null(At("menu").parent);
    Assert.True(Player.Find("menu").activeSelf);
    Assert.Equal(0, At("menu").position.x, 3);
    Assert.Equal(-5, At("menu").position.z, 3);
    Assert.Equal("7", Get<Text>("menuscore").text);
    Assert.Equal("7", Get<Text>("menubest").text);
    Assert.Equal(7, PlayerPrefs.GetInt("bestscore"));
    Assert.True(Vector3.Distance(At("camera").position, At("viewpoint").position) < 0.1f);
    Assert.Equal(new Vector3(0, 0.8f, 0), At("ball").position);
  }

  [Fact]
  public void ResetandgoAndLevelneuLayTheTilesAnew()
  {
    Load("endless");
    Do("send generator resetandgo");
    Assert.Equal(new Vector3(2, 0, 0), At("generator").position);
    Do("wait 3.02");
    Assert.Equal(At("generator").position, At("0").position);
    // From a start of x+z = 2, 6 s at 0.285 s a tile is about 21 tiles, so a second loop would
    // push the head well past 28.
    Do("send generator levelneu", "wait 6");
    Vector3 p = At("generator").position;
    Assert.InRange(p.x + p.z, 2 + 20, 2 + 26); // one tile each 0.285 s, by one loop only
    Do("send generator resetandgo", "wait 6");
    p = At("generator").position;
    Assert.InRange(p.x + p.z, 2 + 20, 2 + 22); // the running loop goes on from the start, no second one
    Load("endless");
    Do("send generator levelneu", "wait 3.02");
    Assert.Equal(At("generator").position, At("0").position);
  }
}
