using UnityEngine;

// The race screen of a race level: the iGUICode_Scence0 object with its music source (Inspector
// field bgmMusic). XML_DB is on the level's root already. The elements that the screen only ever
// turns on when their moment comes (countdown, GO, medal, share preview and picture, track notices,
// no-restart mark, life bar) start hidden, and the touch areas it hit-tests (left button1, right
// button2, brake button8 with the brake button9 inside it) get their places on the 1280x720 screen.
public static partial class Host
{
    static partial void BuildRaceScreen(GameObject root)
    {
        GameObject gui = new GameObject("iGUI_Scence0");
        AudioSource music = gui.AddComponent<AudioSource>();
        iGUICode_Scence0 screen = gui.AddComponent<iGUICode_Scence0>();
        screen.bgmMusic = music;
        foreach (iGUI.iGUIElement e in new iGUI.iGUIElement[] { screen.image11, screen.image12, screen.image32,
            screen.image33, screen.image34, screen.image53, screen.image54, screen.label22, screen.label23, screen.progressBar1 })
            e.setEnabled(false);
        screen.button1.rect = new Rect(0, 520, 200, 200);
        screen.button2.rect = new Rect(220, 520, 200, 200);
        screen.button8.rect = new Rect(1000, 400, 280, 320);
        screen.button9.rect = new Rect(1080, 420, 120, 120);
    }
}
