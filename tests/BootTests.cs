using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests : GameTest
{
    [Fact]
    public void FirstSceneBootsThroughTheWarningToTheTitleScreen()
    {
        Load(HostAssets.FirstScene);
        Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "WarnningScene", 300));
        Engine.Tap(new Vector2(10, 10));
        Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "DHTitleScene", 600));
    }
}
