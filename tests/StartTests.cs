using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheStartShowsTheHomePageWhosePlayButtonShowsTheLevelMap()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "spaceshooter-tests", Guid.NewGuid().ToString());
        var output = new StringWriter();
        var stdout = Console.Out;
        var stdin = Console.In;
        Console.SetOut(output);
        Console.SetIn(new StringReader("wait 1\nclick UIManager/HomePage/_btaStartGame\nquit\nwait 5\n"));
        try
        {
            Assert.Equal(0, Host.Program.Main());
        }
        finally
        {
            Console.SetOut(stdout);
            Console.SetIn(stdin);
        }
        Assert.Contains("pages: HomePage\nwaited 1s, time 1.02\npages: HomePage\n", output.ToString());
        Assert.EndsWith("pages: SelectLevelPage\nbye\n", output.ToString());
        Assert.DoesNotContain("waited 5s", output.ToString());
    }
}
