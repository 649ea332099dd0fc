using UnityEngine;
using Xunit;

public class JobTests : TestBase
{
    [Fact]
    public void NewRun()
    {
        Scenes.NewRun(CharacterClass.Viking, 1);
        Assert.Equal(30, Player.GetInstance().maxHealth);
    }
}
