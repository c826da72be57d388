using iGUI;
using UnityEngine;
using Xunit;

public class SplashTests
{
    [Fact]
    public void Splash_FadesImage_SavesStatus_LoadsLevel1_KeepsGlobalParam()
    {
        GlobalParam.g_nWorldGUIStage = 0;
        TestBoot.Boot();
        Assert.Equal(0, Application.loadedLevel);
        iGUIImage image = (iGUIImage)Host.Element("image1");
        Assert.Equal(1f, image.opacity);

        Host.Frames(10);

        Assert.True(image.opacity < 1f);
        Assert.Equal(555, PreviewLabs.PlayerPrefs.GetInt("WordGUIStatus"));
        Assert.Equal(10, GlobalParam.g_nWorldGUIStage);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Null(GameObject.Find("iGUI_Welcome"));
        Assert.NotNull(GameObject.Find("GlobalParam"));
    }

    [Fact]
    public void FanRot_TurnsAboutX_At50PerSecond_KeepingStartYZ()
    {
        GameObject fan = null;
        TestBoot.Level(() =>
        {
            fan = new GameObject("fan");
            fan.transform.rotation = Quaternion.Euler(0, 30, 20);
            fan.AddComponent<Fan_Rot>();
        });
        Host.Frames(1);
        float x0 = fan.transform.eulerAngles.x;

        Host.Frames(5);

        Vector3 e = fan.transform.eulerAngles;
        Assert.Equal(x0 + 5 * 50 * Time.deltaTime, e.x, 2);
        Assert.Equal(30f, e.y, 2);
        Assert.Equal(20f, e.z, 2);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void FlameSpark_HiddenAtStart_ShownForTwoUpdatesAfterShowSpark()
    {
        GameObject go = null;
        TestBoot.Level(() =>
        {
            go = new GameObject("spark");
            go.AddComponent<Renderer>();
            go.AddComponent<FlameSpark>();
        });
        Host.Frames(1);
        Assert.False(go.renderer.enabled);

        go.GetComponent<FlameSpark>().ShowSpark();
        Host.Frames(1);
        Assert.True(go.renderer.enabled);
        Host.Frames(1);
        Assert.True(go.renderer.enabled);
        Host.Frames(1);
        Assert.False(go.renderer.enabled);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Hit000_SetsOwnMaterialWhite_EveryFrame()
    {
        GameObject go = null;
        TestBoot.Level(() =>
        {
            go = new GameObject("hit");
            go.AddComponent<Renderer>();
            go.AddComponent<Hit000>();
        });
        go.renderer.material.color = Color.red;
        Host.Frames(1);
        Assert.Equal(new Color(1, 1, 1, 1), go.renderer.material.color);

        go.renderer.material.color = new Color(0, 0, 0, 0);
        Host.Frames(1);
        Assert.Equal(new Color(1, 1, 1, 1), go.renderer.material.color);
        Assert.Empty(Engine.Errors);
    }
}
