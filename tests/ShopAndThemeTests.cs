/*
 * Checks the jobs outside the run loop: the background theme that ColorLerp sets from the score
 * and the stored "lastcolor", the shop's colour fade, text colouring, bike choice from "selected",
 * the cash label, the example wheel and MaterialFactory. Scene tests start from Play.main, set
 * PlayerPrefs and read results after a frame. The shop, wheel and factory tests instead build
 * their own objects on a reset engine without loading Main. The yellow and blue fields are
 * compared with exact equality against the colours the components set.
 */
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The theme, shop, bike choice, cash, wheel and material jobs.
/// </summary>
public class ShopAndThemeTests
{
    static readonly Color yellow = new Color(1, 0.92f, 0.016f, 1);
    static readonly Color blue = new Color(0, 0, 1, 1);

    [Fact]
    public void aScoreOverThreeThousandFadesTowardYellow()
    {
        Play.main();
        Play.frames(1);
        Image background = GameObject.Find("background").GetComponent<Image>();
        // addScore(3001) passes 3000. After 60 frames "lastcolor" is "yellow", ColorLerp's target
        // is yellow and the background's green is partway between 0.1 and 0.92.
        Play.manager<Score>().addScore(3001);
        Play.frames(60);
        Assert.Equal("yellow", PlayerPrefs.GetString("lastcolor"));
        Assert.Equal(yellow, GameObject.Find("Canvas").GetComponent<ColorLerp>().second);
        Assert.InRange(background.color.g, 0.1f, 0.92f);
    }

    [Fact]
    public void theStoredColourIsAppliedAtStart()
    {
        Play.main();
        Play.frames(1);
        // A fresh start stores "red". Reloading Main with "blue" stored applies blue straight to
        // the background and to ColorLerp's first material.
        Assert.Equal("red", PlayerPrefs.GetString("lastcolor"));
        PlayerPrefs.SetString("lastcolor", "blue");
        EngineHost.Load("Main");
        Play.frames(1);
        Assert.Equal(blue, GameObject.Find("background").GetComponent<Image>().color);
        Assert.Equal(blue, GameObject.Find("Canvas").GetComponent<ColorLerp>().mats[0].color);
    }

    [Fact]
    public void colorizerCopiesTheColourWithItsOpacityButNotToHighscore()
    {
        Play.main();
        PlayerPrefs.SetString("lastcolor", "blue");
        Play.frames(1);
        // The score text takes blue's colour but keeps its own 0.8 alpha, while the highscore text
        // stays white.
        Assert.Equal(new Color(0, 0, 1, 0.8f), GameObject.Find("score").GetComponent<Text>().color);
        Assert.Equal(new Color(1, 1, 1, 0.8f), GameObject.Find("highscore").GetComponent<Text>().color);
    }

    [Fact]
    public void theShopFadesToTheChosenColourOnce()
    {
        EngineHost.Reset();
        GameObject shop = new GameObject("shop");
        colorLerpShop theme = shop.AddComponent<colorLerpShop>();
        theme.red = new Color(1, 0, 0, 1);
        theme.blue = blue;
        Image image = new GameObject("button").AddComponent<Image>();
        theme.objects.Add(image.gameObject);
        Play.frames(1);
        Assert.Equal(theme.red, image.color);
        theme.lerp("blue");
        // 1100 frames, about 18 seconds, complete the fade to blue. A second lerp("blue") then
        // leaves a button set back to red alone for 10 frames, so the fade runs only once.
        Play.frames(1100);
        Assert.Equal(blue, image.color);
        image.color = theme.red;
        theme.lerp("blue");
        Play.frames(10);
        Assert.Equal(theme.red, image.color);
    }

    [Fact]
    public void aStoredBikeChoiceAppliesItsMeshColliderAndScale()
    {
        Play.main();
        Play.frames(1);
        // Storing -68.2 as "selected" picks bike2's mesh, a 1.28 × 6.81 × 4.83159 collider and an
        // x scale of 1.199947.
        PlayerPrefs.SetFloat("selected", -68.2f);
        Play.frames(1);
        GameObject bike = Play.bike;
        Assert.Same(bike.GetComponent<BikeChanger>().bike2, bike.GetComponent<MeshFilter>().mesh);
        Assert.Equal(new Vector3(1.28f, 6.81f, 4.83159f), bike.GetComponent<BoxCollider>().size);
        Assert.Equal(1.199947f, bike.GetComponent<RectTransform>().localScale.x);
    }

    [Fact]
    public void theCashLabelShowsTheStoredCash()
    {
        Play.main();
        PlayerPrefs.SetInt("cash", 250);
        Play.frames(1);
        Assert.Equal("250", GameObject.Find("cash").GetComponent<Text>().text);
    }

    [Fact]
    public void theUpArrowSpinsTheWheelUpToAMotionOfAQuarter()
    {
        EngineHost.Reset();
        GameObject wheel = new GameObject("wheel");
        Rigidbody body = wheel.AddComponent<Rigidbody>();
        ExampleWheelController controller = wheel.AddComponent<ExampleWheelController>();
        // Holding the up arrow for 60 frames, one second, with acceleration 10 gives an x angular
        // velocity of -10 and a motion amount of 0.1. After 300 more frames the amount stops at
        // 0.25.
        controller.acceleration = 10;
        controller.motionVectorRenderer = wheel.AddComponent<Renderer>();
        controller.motionVectorRenderer.material = new Material(new Shader("motion"));
        Input.keys.Add(KeyCode.UpArrow);
        Play.frames(60);
        int motion = Shader.PropertyToID("_MotionAmount");
        Assert.Equal(-10, body.angularVelocity.x, 2);
        Assert.Equal(0.1f, controller.motionVectorRenderer.material.GetFloat(motion), 3);
        Play.frames(300);
        Assert.Equal(0.25f, controller.motionVectorRenderer.material.GetFloat(motion));
    }

    [Fact]
    public void materialFactoryKeepsOneNamedMaterialPerShaderUntilDisposed()
    {
        EngineHost.Reset();
        // Creating the shader first lets Get find it by name; an unknown name throws
        // ArgumentException.
        new Shader("Hidden/Post FX/Blit");
        MaterialFactory factory = new MaterialFactory();
        Material material = factory.Get("Hidden/Post FX/Blit");
        Assert.Same(material, factory.Get("Hidden/Post FX/Blit"));
        Assert.Equal("PostFX - Blit", material.name);
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Missing"));
        // Dispose destroys the kept material, and the next Get makes a new one.
        factory.Dispose();
        Assert.False(Play.exists(material));
        Assert.NotSame(material, factory.Get("Hidden/Post FX/Blit"));
    }
}
