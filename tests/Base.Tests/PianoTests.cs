/*
 * Each test rebuilds the scene with Piano.Load, feeds input lines to Piano.Run while capturing
 * standard output, and then checks the written lines and the positions of the keys left in the
 * scene. The last test instead starts the built program and talks to it through redirected
 * standard input and output, so it sees static state fresh.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's scene, input and standard output are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PianoTests
{
    // Loads the scene as the example does, runs the lines, returns what was written.
    static string[] Run(params string[] lines)
    {
        StringWriter output = new StringWriter();
        TextWriter standard = Console.Out;
        // Output is redirected before Load, because the Awake and Start calls already write the
        // "1920" line that every expected output begins with.
        Console.SetOut(output);
        try
        {
            Piano.Load();
            foreach (string line in lines)
                Piano.Run(line);
        }
        finally
        {
            // Restoring in finally keeps a failing line from leaving later tests writing into this
            // test's writer.
            Console.SetOut(standard);
        }
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    static Transform[] Keys(string tag)
    {
        return UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.gameObject.tag == tag).ToArray();
    }

    [Fact]
    public void StartLaysOutTheKeysAndGivesTheNotesIds()
    {
        Assert.Equal(new[] { "1920" }, Run());

        Assert.Equal("lever1(Clone)", UnityEngine.Object.FindObjectsOfType<Transform>().Single(t => t.gameObject.name.StartsWith("lever")).gameObject.name);
        Transform[] whites = Keys("whiteKey");
        // With 36 white keys at 0.5 spacing from -9, the last key is at -9 + 35 * 0.5 = 8.5.
        Assert.Equal(Enumerable.Range(0, 36).Select(i => -9f + i * 0.5f), whites.Select(t => t.position.x));
        Assert.All(whites, t => Assert.Equal(0f, t.position.y));
        Transform[] blacks = Keys("blackKey");
        Assert.Equal(25, blacks.Length);
        Assert.All(blacks, t => Assert.Equal(0.36f, t.position.y));
        // No black key between E and F (white 2 and 3 of an octave) or B and C (6 and 0).
        Assert.DoesNotContain(blacks.Select(t => (int)((t.position.x + 9f) / 0.5f) % 7), white => white == 2 || white == 6);
        arrangekeys piano = UnityEngine.Object.FindObjectsOfType<arrangekeys>()[0];
        Assert.Equal(Enumerable.Range(1, 61), piano.notes.Select(s => s.mid));
    }

    [Fact]
    public void AKeyPlaysItsNoteAndStandsPressedUntilItGoesUp()
    {
        string[] output = Run("q", "1");

        Assert.Equal(new[] { "1920", "play 15", "D3 | lever1(Clone) | whiteKey 8", "play 14", "C#3 | lever1(Clone) | blackKey 5" }, output);
        // These checks run after the up frame, so both keys are expected back at rest.
        Assert.Equal(0f, Keys("whiteKey").Single(t => t.gameObject.name == "8").position.y, 4);
        Assert.Equal(0.36f, Keys("blackKey").Single(t => t.gameObject.name == "5").position.y, 4);
    }

    [Fact]
    public void TheArrowsSwitchOctaveWithinThree()
    {
        string[] output = Run("RightArrow", "Tab", "RightShift", "RightArrow", "LeftArrow", "LeftArrow", "Tab", "LeftArrow");

        // The Text holds the name of the last note any test played.
        Assert.EndsWith("| lever2(Clone) | ", output[1]);
        // output[0] is "1920" and output[1] shows the Text left by an earlier test, so only the
        // lines after these two are compared in full.
        Assert.Equal(new[] {
            "play 25", "C4 | lever2(Clone) | whiteKey 14",
            "play 61", "C7 | lever2(Clone) | whiteKey 35",
            "C7 | lever2(Clone) | ", "C7 | lever1(Clone) | ", "C7 | lever0(Clone) | ",
            "play 1", "C2 | lever0(Clone) | whiteKey 0",
            "C2 | lever0(Clone) | " }, output.Skip(2));
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.gameObject.name.StartsWith("lever"));
    }

    [Fact]
    public void AClickLogsTheKindOfKeyUnderIt()
    {
        // With orthographic size 5, a pixel is 10 / 1080 world units, so "click 987 600" aims at
        // about (0.25, 0.56) and "click 960 500" at about (0, -0.37); "click 10 1000" aims at
        // about (-8.8, 4.3), where no key's box lies, so it writes nothing.
        Assert.Equal(new[] { "1920", "Clicked on black key", "Clicked on white key" }, Run("click 987 600", "click 960 500", "click 10 1000"));
    }

    [Fact]
    public void PlayNotePlaysOnlyNotesOneToSixtyOne()
    {
        // Notes 0 and 62 write nothing.
        Assert.Equal(new[] { "1920", "play 1", "play 61" }, Run("play 1", "play 61", "play 0", "play 62"));
    }

    // The note's name is static, as in Unity: a new program shows P L A Y until its first note.
    [Fact]
    public void TheProgramShowsPlayUntilTheFirstNote()
    {
        Process program = Process.Start(new ProcessStartInfo("dotnet", "Piano.dll")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        });
        // Closing standard input ends the program's read loop, so ReadToEnd returns.
        program.StandardInput.Write("LeftArrow\nq\n");
        program.StandardInput.Close();
        string output = program.StandardOutput.ReadToEnd();
        program.WaitForExit();

        Assert.Equal("1920\nP L A Y | lever0(Clone) | \nplay 3\nD2 | lever0(Clone) | whiteKey 1\n", output);
    }
}
