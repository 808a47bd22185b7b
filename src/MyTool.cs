using UnityEngine;

public sealed class MyTool
{
    public static bool isFinish = false;

    // Mutes the game while a video ad plays (on = false) and brings the sound back after it (on = true).
    public static void TempChangeMusic(bool on)
    {
        AudioListener.volume = on ? 1.0f : 0.0f;
    }
}
