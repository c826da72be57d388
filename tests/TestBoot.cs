using System;
using System.IO;
using UnityEngine;

// Boots the game through the host with a fresh, empty save folder.
public static class TestBoot
{
    public static void Boot()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("GAME_SAVE_DIR", dir);
        Engine.Quiet = true;
        Host.Boot();
    }

    // Boots, then loads a level of the test's own objects (built by build) and runs its first frame.
    public static void Level(Action build)
    {
        Boot();
        Engine.RegisterScene(-1, "TestLevel", build);
        Host.Execute("level TestLevel");
    }
}
