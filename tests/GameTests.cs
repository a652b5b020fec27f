// Plays the game through the host as a player does, a row a feature, and checks the last line it prints.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Each row gives the input lines and the text that the state after the last line must contain.
    /// </summary>
    [Theory]
    [InlineData("StartGame|3 RightArrow", "(10.0, 0.0) grounded True")]
    [InlineData("StartGame|Space", "(0.0, 0.0) grounded False")]
    [InlineData("StartGame|Space||Space||", "(0.0, 0.9) grounded False inWater False camera (0.0, 0.9)")]
    [InlineData("StartGame|4 RightArrow|Space||Space||", "(20.0, 1.4) grounded False inWater True")]
    [InlineData("StartGame|5 LeftArrow", "(0.0, 0.0) key True")]
    [InlineData("StartGame|3 LeftArrow", "key False door open text 253")]
    [InlineData("StartGame|3 LeftArrow|20 RightArrow", "scene 2")]
    [InlineData("StartGame|12 RightArrow", "(49.0, 0.0) grounded True inWater False camera (46.1, 0.0)")]
    [InlineData("StartGame|3 RightArrow|R", "player (0.0, 0.0)")]
    [InlineData("StartGame|Keypad7 Keypad8 Keypad9|ReplayGame", "scene 0")]
    [InlineData("StartGame|Escape", "quit")]
    [InlineData("QuitGame", "quit")]
    [InlineData("StartGame|PressButton|PressButton|4", "panel True")]
    [InlineData("StartGame|PressButton|PressButton|5", "panel False")]
    public void Plays(string lines, string expected)
    {
        // Static state lives on between rows: quit is reset here, but Time.time and pending
        // invokes are not.
        Application.quit = false;
        var output = new StringWriter();
        // Each '|' ends an input line; an empty line runs a frame with no keys, so "Space||Space"
        // presses Space twice rather than holding it.
        Console.SetIn(new StringReader(lines.Replace('|', '\n')));
        Console.SetOut(output);
        Program.Main();
        // Only the last printed line is checked, and only for containing the expected text.
        Assert.Contains(expected, output.ToString().TrimEnd().Split('\n')[^1]);
    }
}
