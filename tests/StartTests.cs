/*
 * Runs Host.Program.Main as a console program with typed command lines and checks what it prints.
 * Run points persistent data at a new folder, swaps Console.Out and Console.In for string buffers,
 * asserts Main returns 0 and puts the real console back in finally, even if Main throws.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    /// <summary>Runs the program from the start with the typed lines and gives what it printed.</summary>
    private static string Run(string input)
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "spaceshooter-tests", Guid.NewGuid().ToString());
        var output = new StringWriter();
        var stdout = Console.Out;
        var stdin = Console.In;
        Console.SetOut(output);
        Console.SetIn(new StringReader(input));
        try
        {
            // Main reads every command from the StringReader, so it returns once input runs out or
            // quit is read.
            Assert.Equal(0, Host.Program.Main());
        }
        finally
        {
            Console.SetOut(stdout);
            Console.SetIn(stdin);
        }
        return output.ToString();
    }

    [Fact]
    public void TheStartShowsTheHomePageWhosePlayButtonShowsTheLevelMap()
    {
        var output = Run("wait 1\nclick UIManager/HomePage/_btaStartGame\nquit\nwait 5\n");
        // Each command's output is followed by the pages then shown.
        Assert.Contains("pages: HomePage\nwaited 1s, time 1.02\npages: HomePage\n", output);
        Assert.EndsWith("pages: SelectLevelPage\nbye\n", output);
        // Input after quit is never read.
        Assert.DoesNotContain("waited 5s", output);
    }

    [Fact]
    public void ARestoreWithNoBackupLogsItsErrorClosesItsOverlayAndTheProgramGoesOn()
    {
        var output = Run("click UIManager/HomePage/_btaSetting\nclick UIManager/SettingPopup/Restore\nwait 1\nquit\n");
        // The failed restore prints its exception, yet no loading page appears and the later wait
        // and quit still run.
        Assert.Contains("Exception: System.NullReferenceException", output);
        Assert.DoesNotContain("LoadingPage", output);
        Assert.Contains("waited 1s", output);
        Assert.EndsWith("bye\n", output);
    }
}
