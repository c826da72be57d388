using UnityEngine;

// The race screen of a race level: the iGUICode_Scence0 object with its music source (Inspector
// field bgmMusic). XML_DB is on the level's root already. The elements that the screen only ever
// turns on when their moment comes (countdown, GO, medal, share preview and picture, track notices,
// life bar) start hidden, and the touch areas it hit-tests (left button1, right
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
            screen.image33, screen.image34, screen.image53, screen.label22, screen.label23, screen.progressBar1 })
            e.setEnabled(false);
        screen.button1.rect = new Rect(0, 520, 200, 200);
        screen.button2.rect = new Rect(220, 520, 200, 200);
        screen.button8.rect = new Rect(1000, 400, 280, 320);
        screen.button9.rect = new Rect(1080, 420, 120, 120);
        Tree(typeof(iGUICode_Scence0), RaceTree);
    }

    // The race screen's containers: 1 the race's controls and display, 2 the result, 3 pause (with the
    // sensitivity, tilt and item-shop buttons), 5 the online result, 6 the server-down notice, 7 the
    // item shop, 8 its thanks; the waypoint export and the store link sit on the root.
    static readonly string[] RaceTree =
    {
        "root1: container1 container2 container3 container4 container5 container6 container7 container8",
        "root1: button7 button32",
        "container1: button1 button2 button8 button9 button10 button11 button12 button13 button23",
        "container1: button24 button25 button26 button27 button28 image3 image44 image37 image29 image5",
        "container1: image2 image6 image7 image8 image9 image4 image15 image16 image17 image18 image19",
        "container1: image20 image21 image11 image12 image13 image14 image41 image22 image23 label1",
        "container1: label2 label3 label4 progressBar1 image56 image57 image58 image74 image75 image76",
        "container1: image77 image78 image79",
        "container2: button3 button4 button5 button16 button17 button18 label5 label6 label7 label8",
        "container2: label22 label23 label28 image27 image32 image33 image34",
        "container3: button6 button14 button15 button20 button22 button29 label29",
        "container4:",
        "container5: image67 image68 image69 image70 image71 image72 label39 label40 label41 label42",
        "container5: label43 label44 label45 label46 label47 label48 label49 label50",
        "container6: button21 label52",
        "container7: button19 button31 image35 image38 image54 image81 image82 image83 image84 image85",
        "container7: image86 label25 label26 label27 label54 label55 label56 label57 label58 label59",
        "container7: label60",
        "container8: button30",
    };
}
