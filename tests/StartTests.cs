using System;
using System.IO;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheStartAnswersWaitAndEndsOnQuit()
    {
        var output = new StringWriter();
        var stdout = Console.Out;
        var stdin = Console.In;
        Console.SetOut(output);
        Console.SetIn(new StringReader("wait 1\nquit\nwait 5\n"));
        try
        {
            Assert.Equal(0, Host.Program.Main());
        }
        finally
        {
            Console.SetOut(stdout);
            Console.SetIn(stdin);
        }
        Assert.Contains("waited 1s", output.ToString());
        Assert.DoesNotContain("waited 5s", output.ToString());
    }
}
