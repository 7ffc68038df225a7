/*
 * Holds UpArrow to speed the mover along z, then backs it 10 units in one second at moveSpeed 10
 * and turns it to yaw 310.
 */
using UnityEngine;
using Xunit;

public class MoverTests : SceneTest
{
  [Fact]
  public void UpArrowSpeedsUpWhileHeld_DownArrowBacksAtTheSetSpeed_LeftArrowTurns()
  {
    Load("mover");
    Do("key UpArrow 2");
    Assert.InRange(At("mover").position.z, 29, 31);
    Do("key DownArrow 1", "key LeftArrow 1");
    Assert.Equal(10, Get<MoverTest>("mover").moveSpeed, 0.1);
    Assert.InRange(At("mover").position.z, 19, 21);
    Assert.Equal(310, At("mover").rotation.eulerAngles.y, 0.1);
  }
}
