using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

public class ProgramTests
{
    static readonly string Root = FindRoot();

    static string FindRoot()
    {
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "OfficeMath.slnx")))
            dir = Path.GetDirectoryName(dir)!;
        return dir;
    }

    /// <summary>Starts a program's .exe with mono, as its user does, and returns what it printed.</summary>
    static string Run(string folder, string program, string argument, IDictionary<string, string> environment)
    {
        var start = new ProcessStartInfo("mono") { RedirectStandardOutput = true, RedirectStandardError = true };
        start.ArgumentList.Add(Path.Combine(Root, folder, "bin", "Debug", "net48", program + ".exe"));
        if (argument != null)
            start.ArgumentList.Add(argument);
        start.Environment["MONO_IOMAP"] = "all";
        foreach (var pair in environment)
            start.Environment[pair.Key] = pair.Value;
        using var process = Process.Start(start)!;
        string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
        process.WaitForExit();
        return output.Trim();
    }

    static string Registry(params string[] keys)
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        foreach (string key in keys)
        {
            Directory.CreateDirectory(Path.Combine(dir, "ClassesRoot", key));
            File.WriteAllText(Path.Combine(dir, "ClassesRoot", key, "values.xml"), "<values/>");
        }
        return dir;
    }

    static string CheckApps(string registry) =>
        Run("003_CheckForMSOfficeApps", "CheckForMSOfficeApps", null, new Dictionary<string, string> { ["MONO_REGISTRY_PATH"] = registry });

    static string CheckWord(string registry) =>
        Run("004_CheckForWord", "CheckForWord", null, new Dictionary<string, string> { ["MONO_REGISTRY_PATH"] = registry });

    [Fact]
    public void CheckForMSOfficeAppsReportsEachProgIdKey()
    {
        Assert.Equal("{\"Word\":true,\"PowerPoint\":true}", CheckApps(Registry("word.application", "powerpoint.application")));
        Assert.Equal("{\"Word\":true,\"PowerPoint\":false}", CheckApps(Registry("word.application")));
    }

    [Fact]
    public void CheckForWordReportsTheWordKey()
    {
        Assert.Equal("true", CheckWord(Registry("word.application")));
        Assert.Equal("false", CheckWord(Registry()));
    }
}
