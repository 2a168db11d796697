using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StageTests : GameTest
{
    [Fact]
    public void Scratch()
    {
        Load("DHChapter1_1");
        Engine.RunFrames(90);
        System.Console.WriteLine("=====DONE");
    }
}
