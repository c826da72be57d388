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

    // The small effects: Fan_Rot turns about x at 50 a second keeping its start y and z, FlameSpark is
    // hidden at start and shown for two updates after ShowSpark, Hit000 sets its material white every frame.
    [Fact]
    public void SmallEffects_FanRotTurnsAboutX_At50PerSecond_FlameSparkShownForTwoUpdates_Hit000KeepsItWhite()
    {
        GameObject fan = null, spark = null, hit = null;
        TestBoot.Level(() =>
        {
            fan = new GameObject("fan");
            fan.transform.rotation = Quaternion.Euler(0, 30, 20);
            fan.AddComponent<Fan_Rot>();
            spark = new GameObject("spark");
            spark.AddComponent<Renderer>();
            spark.AddComponent<FlameSpark>();
            hit = new GameObject("hit");
            hit.AddComponent<Renderer>();
            hit.AddComponent<Hit000>();
        });
        hit.renderer.material.color = Color.red;
        Host.Frames(1);
        float x0 = fan.transform.eulerAngles.x;
        Assert.False(spark.renderer.enabled);
        Assert.Equal(new Color(1, 1, 1, 1), hit.renderer.material.color);

        spark.GetComponent<FlameSpark>().ShowSpark();
        hit.renderer.material.color = new Color(0, 0, 0, 0);
        Host.Frames(1);
        Assert.True(spark.renderer.enabled);
        Assert.Equal(new Color(1, 1, 1, 1), hit.renderer.material.color);
        Host.Frames(1);
        Assert.True(spark.renderer.enabled);
        Host.Frames(1);
        Assert.False(spark.renderer.enabled);
        Host.Frames(2);

        Vector3 e = fan.transform.eulerAngles;
        Assert.Equal(x0 + 5 * 50 * Time.deltaTime, e.x, 2);
        Assert.Equal(30f, e.y, 2);
        Assert.Equal(20f, e.z, 2);
        Assert.Empty(Engine.Errors);
    }
}
