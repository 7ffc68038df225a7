using UnityEngine;
using Xunit;

public class MoverTests : SceneTest
{
  [Fact]
  public void UpArrowMovesForwardAndSpeedsUp_LeftArrowTurns()
  {
    Load("mover");
    Do("key UpArrow 2", "key LeftArrow 1");
    Assert.Equal(20, Get<MoverTest>("mover").moveSpeed, 0.1);
    Assert.InRange(At("mover").position.z, 29, 31);
    Assert.Equal(310, At("mover").rotation.eulerAngles.y, 0.1);
  }
}
