// The start (play/): the battle it builds and plays ends in the hero's win.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PlayTests
{
    [Fact]
    public void Start_PlaysStageHero1_1ToAWin()
    {
        // Output is captured before the entry point runs so the printed summary can be checked
        // afterwards; the finally puts the original writer back even if the run throws.
        Scene.Fresh();
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        // The Play assembly's entry point is called with a one-element argument array holding
        // "60".
        try { Assembly.Load("Play").EntryPoint.Invoke(null, new object[] { new[] { "60" } }); }
        finally { Console.SetOut(console); }

        Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
        Assert.Equal(2, PlayerPrefs.GetInt("Hero1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Hero2"));
        Assert.True(PlayerPrefs.GetInt("DeadEnemy") > 0);
        Assert.Contains("GameOver 1  time 00:00:", output.ToString());
        // The expected count is read back from PlayerPrefs, so the printed enemy count must match
        // the stored one.
        Assert.Contains("enemies dead " + PlayerPrefs.GetInt("DeadEnemy"), output.ToString());
    }
}
