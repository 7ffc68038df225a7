/*
 * Plays level1 on short tracks, one character per tile, and checks steering, scoring, falling,
 * each special tile, death, the elevator, finishing and the menu keys. Start loads a track and
 * sends startgame before one tap, so each test begins with direction 1 and a score of 7.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{

  /// <summary>
  /// The tap after startgame sets direction 1 and scores 7, which the later score checks count on.
  /// </summary>
  static void Start(string track)
  {
    Load("level1", track);
    Do("send camera startgame", "tap");
  }

  [Fact]
  public void TapsSteerAndScore_HudShowsThem_WParks()
  {
    Start("......");
    Do("wait 0.5");
    Assert.Equal(1, Ball.direction);
    // The first tap alone gives the 7, and the second tap raises it to 14.
    Assert.Equal("7", Get<Text>("score").text);
    Do("tap", "wait 0.3");
    Assert.Equal(2, Ball.direction);
    Assert.True(At("ball").position.z > 1);
    Assert.Equal("14", Get<Text>("score").text);
    Assert.Equal("0", Get<Text>("diamonds").text);
    Do("key W 0.1");
    Assert.Equal(0, Ball.direction);
  }

  [Fact]
  public void RestsOnTiles_FallsWhereThereIsNone_DiesOnTheFloor()
  {
    Start("....");
    Do("wait 0.5");
    Assert.Equal(0.8f, At("ball").position.y, 3);
    // Turning on a straight track of dots leaves no tile under the ball, so it drops below 0
    // within 0.3 s.
    Do("tap", "wait 0.3");
    Assert.True(At("ball").position.y < 0);
    // Dying on the floor plays fail2 and puts the ball back at the resting height of 0.8.
    Assert.Contains("sound fail2", Do("wait 1"));
    Assert.Equal(0.8f, At("ball").position.y, 3);
  }

  [Fact]
  public void DiamondGivesPointsAndIsSaved()
  {
    Start("D...");
    Do("wait 1");
    Assert.DoesNotContain(Engine.objects, o => o.name == "diamond");
    // 22 is the 7 of the starting tap plus 15 for the diamond, the same 15 a diamond gives in the
    // endless scene.
    Assert.Equal(22, Score.highscore);
    // Reloading reads the diamond count back from PlayerPrefs.
    Load("level1");
    Assert.Equal("1", Get<Text>("diamonds").text);
  }

  [Fact]
  public void BoostSpeedsUpThenEasesBack()
  {
    Start("B....");
    Do("wait 0.4");
    Assert.True(Ball.geschw > 3.8f);
    Do("wait 0.6");
    Assert.Equal(3.5f, Ball.geschw, 1);
  }

  [Fact]
  public void StopBrakesTheBall_ADeathRestoresTheSpeed()
  {
    Start(".S....");
    Do("wait 1");
    // The ball keeps rolling slowly after the stop tile, between 0.5 and 1, and resetBall must
    // bring back exactly 3.5.
    Assert.InRange(Ball.geschw, 0.5f, 1);
    Assert.InRange(At("ball").position.x, 1.5, 2.5);
    Do("send ball resetBall");
    Assert.Equal(3.5f, Ball.geschw);
  }

  [Fact]
  public void HaltReversesOncePerTile()
  {
    Start("H....");
    At("ball").position = new Vector3(1, 0.8f, 0); // the middle of the halt tile
    Do("wait 0.02");
    Assert.Equal(3, Ball.direction);
    // Staying on the same tile must not reverse the ball again, so direction is still 3 a tenth of
    // a second later.
    Do("wait 0.1");
    Assert.Equal(3, Ball.direction);
    Assert.True(Ball.changer);
  }

  [Fact]
  public void JumppadsLiftByTheirVectors_VorneCarriesOverADeathZone()
  {
    Start(".VX....");
    string output = Do("wait 1.5");
    Assert.Contains("vorne", output);
    // No fail2 in the output shows that the jump from V cleared the X tile.
    Assert.DoesNotContain("fail2", output);
    Assert.InRange(At("ball").position.x, 5, 7);
    Start("L....");
    Do("wait 0.3");
    Assert.True(Ball.jump);
    Assert.Equal(2, At("ball").position.z, 3);
  }

  [Fact]
  public void TeleportPutsTheBallAtTheTeleporterPoint()
  {
    Start("T........");
    Do("wait 0.3");
    // At 3.5 units a second, 0.3 s of rolling covers only about 1 unit, so x near 9 can only come
    // from the teleport.
    Assert.InRange(At("ball").position.x, 9, 9.6);
  }

  [Fact]
  public void DeathRestartsAtTheStart_KeepsTheBestScore()
  {
    Start("..X.");
    string output = Do("wait 1");
    Assert.Contains("sound fail2", output);
    Assert.Equal(0.8f, At("ball").position.y, 3);
    Assert.Equal(0, At("ball").position.x, 3);
    Assert.Equal(0, Ball.direction);
    // Unlike the endless scene, a death here keeps go true and starts again at the origin with
    // direction 0.
    Assert.True(Ball.go);
    Assert.Equal(0, Score.highscore);
    Assert.Equal(7, PlayerPrefs.GetInt("bestscore"));
    // A second death with a score of 0 must not lower the saved best of 7.
    Do("key W 0.1", "send ball resetBall");
    Assert.Equal(7, PlayerPrefs.GetInt("bestscore"));
  }

  [Fact]
  public void ElevatorTakesTheBall_ADeathFreesItForTheNext()
  {
    Start("....");
    Do("send ball elevator platform");
    Assert.Equal("platform", At("ball").parent.name);
    Assert.Equal(0, Ball.direction);
    Do("send ball resetBall");
    Assert.Null(At("ball").parent);
    Do("send ball elevator platform");
    Assert.Equal("platform", At("ball").parent.name);
  }

  [Fact]
  public void FinishShowsTheMenuOnce_UnlocksLevel2_ShowsTheAd()
  {
    Start(".FF..");
    string output = Do("wait 2");
    Assert.False(Ball.go);
    Assert.Equal(1, PlayerPrefs.GetInt("level2"));
    Assert.True(Player.Find("menu").activeSelf);
    Assert.True(Vector3.Distance(At("camera").position, At("viewpoint").position) < 0.1f);
    output += Do("send camera startgame", "tap", "wait 1");
    Assert.Equal(1, Ball.direction);
    // Across both runs the finish sound and the ad must each appear once, although the track has
    // two finish tiles.
    Assert.Single(Regex.Matches(output, "sound yeahdone"));
    Assert.Single(Regex.Matches(output, "interstitial of ad unit level-interstitial is shown"));
  }

  [Fact]
  public void EscapeLoadsTheMenu()
  {
    Start("..");
    Do("key Escape 0.1");
    Assert.Equal("menu", Application.loadedLevelName);
    Assert.Contains(Engine.objects, o => o.name == "shop");
  }

  [Fact]
  public void CameramodeFlipsOrthographic()
  {
    Start("..");
    Do("send camera cameramode");
    Assert.True(Get<Camera>("camera").orthographic);
    Do("send camera cameramode");
    Assert.False(Get<Camera>("camera").orthographic);
  }

  [Fact]
  public void Specialball1ShowsTheSpecialBall()
  {
    PlayerPrefs.SetInt("specialball1", 1);
    Load("level1");
    Assert.True(Player.Find("specialball").activeSelf);
    Assert.False(Player.Find("standartball").activeSelf);
  }
}
