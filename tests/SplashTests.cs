using iGUI;
using UnityEngine;
using Xunit;

public class SplashTests
{
    [Fact]
    public void Splash_FadesImage_SavesStatus_LoadsLevel1_KeepsGlobalParam()
    {
        // Start from 0 so reading 10 afterwards proves the splash itself set it.
        GlobalParam.g_nWorldGUIStage = 0;
        TestBoot.Boot();
        Assert.Equal(0, Application.loadedLevel);
        iGUIImage image = (iGUIImage)Host.Element("image1");
        Assert.Equal(1f, image.opacity);

        // 45 frames lands mid-fade, before level 1 is loaded.
        Host.Frames(45);
        Assert.InRange(image.opacity, 0.1f, 0.9f);
        Assert.Equal(0, Application.loadedLevel);
        Host.Frames(50);

        Assert.Equal(555, PreviewLabs.PlayerPrefs.GetInt("WordGUIStatus"));
        Assert.Equal(10, GlobalParam.g_nWorldGUIStage);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Null(GameObject.Find("iGUI_Welcome"));
        Assert.NotNull(GameObject.Find("GlobalParam"));
    }
}
