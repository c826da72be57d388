using UnityEngine;

// Level 0, the splash: the session object GlobalParam and the welcome screen, which fades and loads level 1.
public static partial class Host
{
    static void BuildLevel0()
    {
        new GameObject("GlobalParam").AddComponent<GlobalParam>();
        new GameObject("iGUI_Welcome").AddComponent<iGUICode_Welcome>();
        Tree(typeof(iGUICode_Welcome), "root1: container1", "container1: image1");
    }
}
