using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

public class ProgramTests
{
    static readonly string Root = FindRoot();

    static string FindRoot()
    {
        string dir = AppContext.BaseDirectory;
        // Walks up to the first folder holding the solution file; if none has it, GetDirectoryName
        // reaches null and Path.Combine throws.
        while (!File.Exists(Path.Combine(dir, "OfficeMath.slnx")))
            dir = Path.GetDirectoryName(dir)!;
        return dir;
    }

    /// <summary>Starts a program's .exe with mono, as its user does, and returns what it printed.</summary>
    static string Run(string folder, string program, string? argument, IDictionary<string, string> environment)
    {
        var start = new ProcessStartInfo("mono") { RedirectStandardOutput = true, RedirectStandardError = true };
        start.ArgumentList.Add(Path.Combine(Root, folder, "bin", "Debug", "net48", program + ".exe"));
        if (argument != null)
            start.ArgumentList.Add(argument);
        // MONO_IOMAP=all makes Mono match paths without regard to case or Windows separators;
        // later entries may override it.
        start.Environment["MONO_IOMAP"] = "all";
        foreach (var pair in environment)
            start.Environment[pair.Key] = pair.Value;
        using var process = Process.Start(start)!;
        // Standard output comes first in the result, then standard error, so an unhandled
        // exception's text can be checked; the exit code is never read.
        string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
        process.WaitForExit();
        return output.Trim();
    }

    static string Registry(params string[] keys)
    {
        // Lays out a folder as Mono's file-based registry: each key becomes ClassesRoot/key with
        // an empty values.xml.
        string dir = Directory.CreateTempSubdirectory().FullName;
        foreach (string key in keys)
        {
            Directory.CreateDirectory(Path.Combine(dir, "ClassesRoot", key));
            File.WriteAllText(Path.Combine(dir, "ClassesRoot", key, "values.xml"), "<values/>");
        }
        return dir;
    }

    static string CheckApps(string registry) =>
        Run("CheckForMSOfficeApps", "CheckForMSOfficeApps", null, new Dictionary<string, string> { ["MONO_REGISTRY_PATH"] = registry });

    static string CheckWord(string registry) =>
        Run("CheckForWord", "CheckForWord", null, new Dictionary<string, string> { ["MONO_REGISTRY_PATH"] = registry });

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

    /// <summary>A temporary stand-in folder holding a sample state from stubs/, changed as the test needs.</summary>
    static string StandIn(string sample, Action<JsonNode>? change = null)
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        JsonNode state = JsonNode.Parse(File.ReadAllText(Path.Combine(Root, "stubs", sample)))!;
        change?.Invoke(state);
        File.WriteAllText(Path.Combine(dir, sample), state.ToJsonString());
        return dir;
    }

    static Action<JsonNode> SelectWordItem(int index) => state =>
    {
        state["documents"]![0]!["selectionStart"] = index;
        state["documents"]![0]!["selectionEnd"] = index + 1;
    };

    /// <summary>Runs an extract program on the stand-in folder; returns what it printed and the JSON it wrote.</summary>
    static (string output, JsonNode? info) Extract(string folder, string program, string standIn)
    {
        string infoPath = Path.Combine(standIn, "info.json");
        string output = Run(folder, program, infoPath, new Dictionary<string, string> { ["OFFICE_STANDIN"] = standIn });
        return (output, File.Exists(infoPath) ? JsonNode.Parse(File.ReadAllText(infoPath)) : null);
    }

    static (string output, JsonNode? info) ExtractFromPowerPoint(string standIn) =>
        Extract("ExtractMathFromPowerpoint", "ExtractMathFromPowerpoint", standIn);

    static (string output, JsonNode? info) ExtractFromWord(string standIn) =>
        Extract("ExtractMathFromWord", "ExtractMathFromWord", standIn);

    [Fact]
    public void ExtractMathFromPowerpointPrefersTheDataTag()
    {
        Assert.Equal("\\pi r^2~equation", (string?)ExtractFromPowerPoint(StandIn("PowerPoint.json")).info!["info"]);
    }

    [Fact]
    public void ExtractMathFromPowerpointWithoutTagTakesLabelledAltTextElseTitle()
    {
        // With the first shape's tags emptied, the result must come from its labelled alt text.
        var untagged = StandIn("PowerPoint.json", state => state["presentations"]![0]!["slides"]![0]!["shapes"]![0]!["tags"] = new JsonObject());
        Assert.Equal("x squared~equation", (string?)ExtractFromPowerPoint(untagged).info!["info"]);

        // new JsonArray(1) is the one-element array [1], so the second shape of the selected slide
        // becomes the selection, and its title is expected.
        var unlabelled = StandIn("PowerPoint.json", state => state["presentations"]![0]!["selectedShapes"] = new JsonArray(1));
        Assert.Equal("Circle", (string?)ExtractFromPowerPoint(unlabelled).info!["info"]);
    }

    [Fact]
    public void ExtractMathFromPowerpointFailsWhenPowerPointIsNotRunning()
    {
        var (output, info) = ExtractFromPowerPoint(Directory.CreateTempSubdirectory().FullName);
        Assert.Contains("COMException", output);
        Assert.Null(info);
    }

    [Fact]
    public void ExtractMathFromWordReadsTheContentControlTagElseTheLabelledAltText()
    {
        var (output, info) = ExtractFromWord(StandIn("Word.json"));
        Assert.Equal("\\pi r^2~equation", (string?)info!["info"]);
        Assert.DoesNotContain("No ContentControl", output);

        (output, info) = ExtractFromWord(StandIn("Word.json", SelectWordItem(3)));
        // Item 3 is expected to lie outside every content control, so the program reports that and
        // uses the alt text instead.
        Assert.Equal("2\\pi r~equation", (string?)info!["info"]);
        Assert.Contains("No ContentControl", output);
    }

    [Fact]
    public void ExtractMathFromWordConvertsTheSelectedEquationToMathML()
    {
        // Item 5 is expected to be an equation, whose OMML the program turns into the MathML
        // stored under officeML.
        var (_, info) = ExtractFromWord(StandIn("Word.json", SelectWordItem(5)));
        Assert.Equal("<math xmlns=\"http://www.w3.org/1998/Math/MathML\"><mi>d</mi><mo>=</mo><mn>2</mn><mi>r</mi></math>", (string?)info!["officeML"]);
    }

    [Fact]
    public void ExtractMathFromWordWithNoDocumentWritesNoFile()
    {
        var (output, info) = ExtractFromWord(Directory.CreateTempSubdirectory().FullName);
        Assert.Equal("No document is active.", output);
        Assert.Null(info);
    }

    /// <summary>Writes a job file (and the image, unless it is missing), runs InsertMathToWord and returns what it printed.</summary>
    static string InsertToWord(string standIn, bool imageExists, bool insertAsWordEquation = false)
    {
        string image = Path.Combine(standIn, "math.png"), job = Path.Combine(standIn, "job.json");
        if (imageExists)
            File.WriteAllBytes(image, new byte[] { 0x89, 0x50, 0x4E, 0x47 });
        File.WriteAllText(job, new JsonObject
        {
            ["filePath"] = image, ["altText"] = "e=mc^2~equation", ["latex"] = "e=mc^2", ["insertAsWordEquation"] = insertAsWordEquation,
        }.ToJsonString());
        string output = Run("InsertMathToWord", "InsertMathToWord", job, new Dictionary<string, string> { ["OFFICE_STANDIN"] = standIn });
        // Every call checks that the program deleted both the job file and the image, including
        // runs that failed or had no image.
        Assert.False(File.Exists(job) || File.Exists(image));
        return output;
    }

    static JsonArray WordItems(string standIn) =>
        JsonNode.Parse(File.ReadAllText(Path.Combine(standIn, "Word.json")))!["documents"]![0]!["items"]!.AsArray();

    [Fact]
    public void InsertMathToWordReplacesTheSelectedMathImageAndExtractReadsItBack()
    {
        string standIn = StandIn("Word.json");
        Assert.StartsWith("success", InsertToWord(standIn, imageExists: true));
        Assert.Equal(6, WordItems(standIn).Count);
        // Extract then reads the same saved state, so the alt text written by insert must come
        // back.
        Assert.Equal("e=mc^2", (string?)ExtractFromWord(standIn).info!["info"]);
    }

    [Fact]
    public void InsertMathToWordPastesTheClipboardEquation()
    {
        string standIn = StandIn("Word.json");
        InsertToWord(standIn, imageExists: false, insertAsWordEquation: true);
        var clipboard = JsonNode.Parse(File.ReadAllText(Path.Combine(Root, "stubs", "Word.json")))!["clipboard"]![0]!;
        // Paste puts copies of the clipboard items in place of the selection, so item 1 is
        // expected to hold this OMML.
        Assert.Equal((string?)clipboard["omml"], (string?)WordItems(standIn)[1]!["omml"]);
    }

    [Fact]
    public void InsertMathToWordReportsAMissingImage()
    {
        string standIn = StandIn("Word.json");
        Assert.Contains("Error: The picture file can't be found", InsertToWord(standIn, imageExists: false));
        Assert.Equal("picture", (string?)WordItems(standIn)[1]!["type"]);
    }
}
