/*
 * Feeds a script of commands through console input to Program.Main and checks the printed
 * transcript: boot leads to title, the start press loads the game, show prints the player's
 * fields, and an unknown object or command is reported.
 */
using System;
using System.IO;
using Xunit;

public class ExampleTests : Harness
{
    [Fact]
    public void StartRunsBootTitleAndLoadFromCommands()
    {
        Console.SetIn(new StringReader("wait 1\npress win_A\nwait 1\nsend Aoi AnimationSit start\nshow Player\nshow Nobody\njump\n"));
        Program.Main();
        string printed = Printed();
        Assert.Contains("SceneManager.LoadScene: boot\nSceneManager.LoadScene: title", printed);
        Assert.Contains("AudioSource.PlayOneShot: se1\nSceneManager.LoadScene: load", printed);
        // WeponNo shows 1 because nothing has been thrown yet, and NowAnim is Sit from the event
        // sent above.
        Assert.Contains("PlayerScript: pickpont=PoseButton, ShitaiLookF=True, ShitaiTrans=Target, WeponNo=1, HeadTrans=Head, WeponPrefab=[Ball, Ball, Ball], NowAnim=Sit", printed);
        Assert.Contains("Nobody is not in the scene\nunknown command: jump", printed);
    }
}
