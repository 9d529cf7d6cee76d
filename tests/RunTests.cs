using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The jobs of a run, on the example's Main scene: tutorial, steering, traffic, water, collisions,
/// the second chance and the ads.
/// </summary>
public class RunTests
{
    [Fact]
    public void tutorialNeedsARightThenALeftRelease()
    {
        Play.main();
        GameObject tutorial = GameObject.Find("Tutorial");
        // A left release first changes nothing. Only after the right release shows the tutorial's
        // second child does a left release hide the tutorial and start spawning.
        Play.tap(180);
        Assert.True(tutorial.active);
        Play.tap(900);
        Assert.True(tutorial.transform.GetChild(1).gameObject.active);
        Assert.False(Play.manager<CarSpawner>().spawning);
        Play.tap(180);
        Assert.False(tutorial.active);
        Assert.True(Play.manager<CarSpawner>().spawning);
    }

    [Fact]
    public void touchesOverUIAreIgnored()
    {
        Play.main();
        // Play.hold gives every touch fingerId 0, so marking pointer 0 as over UI hides all of
        // this test's touches from the game. The tutorial stays and the bike's z stays 0.
        EventSystem.current.pointersOverUI.Add(0);
        Play.tap(900);
        Play.tap(180);
        Play.hold(900, TouchPhase.Moved, 30);
        Assert.True(GameObject.Find("Tutorial").active);
        Assert.Equal(0, Play.bike.transform.position.z);
    }

    [Fact]
    public void steeringMovesTheBikeUpToFourteenAndTiltsIt()
    {
        Play.main();
        Transform bike = Play.bike.transform;
        Play.hold(900, TouchPhase.Moved, 10);
        Assert.True(bike.rotation.x > -0.5f);
        float tilt = bike.rotation.x;
        Play.hold(180, TouchPhase.Moved, 10);
        Assert.True(bike.rotation.x < tilt);
        // Holding the right side drives z negative and the left side positive. Each long hold ends
        // within 0.9 of the 14 limit, not past it.
        Play.hold(900, TouchPhase.Moved, 120);
        Assert.InRange(bike.position.z, -14.9f, -14);
        Play.hold(180, TouchPhase.Moved, 240);
        Assert.InRange(bike.position.z, 14, 14.9f);
        // With freeze set, 30 more frames of right steering leave z where it was.
        Play.bike.GetComponent<BikeMovement>().freeze = true;
        Play.hold(900, TouchPhase.Moved, 30);
        Assert.InRange(bike.position.z, 14, 14.9f);
    }

    [Fact]
    public void carsComeDownTheLanesAndLeave()
    {
        Play.main();
        // The bike is moved far from the three lane positions (z from -15.46 to 8.92), so the cars
        // pass it.
        Play.bike.transform.position = new Vector3(-30, 0, 40);
        CarSpawner spawner = Play.manager<CarSpawner>();
        Play.frames(1);
        // Calling tutorialCompleted directly starts spawning without the taps the tutorial needs.
        Play.manager<Controller>().tutorialCompleted();
        Play.frames(120);
        GameObject first = spawner.activeCars[0];
        float x = first.transform.position.x;
        Play.frames(1);
        // One frame moves a car 1.5 units down x, which is 90 units a second at 60 frames a
        // second.
        Assert.Equal(x - 1.5f, first.transform.position.x, 3);
        float[] lanes = spawner.activeCars.Select(c => c.transform.position.z).ToArray();
        Assert.All(lanes, z => Assert.Contains(z, new[] { -3.38f, 8.92f, -15.46f }));
        for (int i = 1; i < lanes.Length; i++)
        {
            // Neighbouring cars in the list never share a lane.
            Assert.NotEqual(lanes[i - 1], lanes[i]);
        }
        Play.frames(480);
        Assert.DoesNotContain(first, spawner.activeCars);
        Assert.False(Play.exists(first));
        Play.frames(60);
        // After 662 frames in all, the level reads 1.1 and the first car has been removed from the
        // list and destroyed.
        Assert.Equal(1.1f, spawner.level, 3);
        spawner.freezeAllCars(true);
        Vector3[] frozen = spawner.activeCars.Select(c => c.transform.position).ToArray();
        Play.frames(120);
        Assert.Equal(frozen, spawner.activeCars.Select(c => c.transform.position).ToArray());
    }

    [Fact]
    public void waterScrollsWithTheLevelAndHandsOn()
    {
        Play.main();
        WaterSpawner waterSpawner = Play.manager<WaterSpawner>();
        Play.frames(2);
        GameObject first = waterSpawner.waters.Single();
        float x = first.transform.position.x;
        Play.frames(1);
        // 200/60, about 3.33 units a frame, is a speed of 200 a second.
        Assert.Equal(x - 200 / 60f, first.transform.position.x, 3);
        // By frame 148 a second water with speed 200 has been added. After 90 more frames the
        // first has left the list.
        Play.frames(145);
        GameObject second = waterSpawner.waters[1];
        Assert.Equal(200, second.GetComponent<Water>().speed);
        Play.frames(90);
        Assert.Equal(second, waterSpawner.waters.Single());
        // Only these two pairs are checked, each one frame after the level is set: level 5 gives
        // speed 1000, and level 6 gives 1100.
        Play.manager<CarSpawner>().level = 5;
        Play.frames(1);
        Assert.Equal(1000, waterSpawner.speed);
        Play.manager<CarSpawner>().level = 6;
        Play.frames(1);
        Assert.Equal(1100, waterSpawner.speed);
        Assert.False(Play.exists(first));
    }

    [Fact]
    public void aCloseCallScoresTwoHundred()
    {
        Play.main();
        Play.frames(1);
        // A car 5 units from the bike on z is a close call. It scores 200, shows "+200" and leaves
        // the bike free. At dz 0 the same car is a crash.
        Play.carBesideBike(5);
        Play.frames(1);
        Assert.Equal(200, Play.manager<Score>().score);
        Assert.Equal("+200", GameObject.Find("reward").GetComponent<Text>().text);
        Assert.False(Play.bike.GetComponent<BikeMovement>().freeze);
    }

    [Fact]
    public void theFirstCrashOffersAChanceAndTheSecondEndsTheRun()
    {
        Play.main();
        Play.frames(1);
        // The first crash freezes the bike and the water, stops spawning and opens the chance
        // panel without reloading Main.
        Play.carBesideBike(0);
        Play.frames(1);
        Assert.True(Play.bike.GetComponent<BikeMovement>().freeze);
        Assert.True(Play.manager<Controller>().chancePanel.active);
        Assert.False(Play.manager<CarSpawner>().spawning);
        Assert.True(Play.manager<WaterSpawner>().waters.Single().GetComponent<Water>().freeze);
        AdRecord.events.Clear();
        // A second crash reloads Main and records exactly one interstitial.
        Play.carBesideBike(0);
        Play.frames(1);
        Assert.Equal(2, Play.builds);
        Assert.Equal(new[] { "interstitial shown" }, AdRecord.events);
    }

    [Fact]
    public void aPowerupSmashesCarsForTwentyFiveUntilItEnds()
    {
        Play.main();
        Play.frames(1);
        // The powerup prefab placed on the bike is picked up and destroyed. While it lasts, a
        // close call scores nothing, and a crash smashes the car for 25 instead of freezing the
        // bike.
        GameObject pickup = Play.carBesideBike(0, "powerup");
        Play.frames(1);
        Assert.True(Play.bike.GetComponent<Powerup>().powerupEnabled);
        Assert.True(Play.manager<CarSpawner>().powerupMode);
        Assert.False(Play.exists(pickup));
        Play.carBesideBike(5);
        Play.frames(1);
        Assert.Equal(0, Play.manager<Score>().score);
        Play.carBesideBike(0);
        Play.frames(1);
        Assert.Equal(25, Play.manager<Score>().score);
        Assert.Equal("+25", GameObject.Find("reward").GetComponent<Text>().text);
        Assert.False(Play.bike.GetComponent<BikeMovement>().freeze);
        // Within 300 frames (five seconds) the powerup has ended.
        Play.frames(300);
        Assert.False(Play.bike.GetComponent<Powerup>().powerupEnabled);
        Assert.False(Play.manager<CarSpawner>().powerupMode);
    }

    [Fact]
    public void theCountdownLoadsMainWhenItRunsOut()
    {
        Play.main();
        Play.frames(1);
        Play.carBesideBike(0);
        // With the chance panel left open, Main has not reloaded after 390 frames (6.5 s) but has
        // after 410 (about 6.83 s).
        Play.frames(390);
        Assert.Equal(1, Play.builds);
        Play.frames(20);
        Assert.Equal(2, Play.builds);
    }

    [Fact]
    public void aRewardedVideoWatchedToItsEndRevivesEvenAfterLeavingTheApp()
    {
        Play.main();
        Play.frames(1);
        Play.carBesideBike(0);
        Play.frames(1);
        AdRecord.events.Clear();
        RewardBasedVideoAd.Instance.leaveApp = true;
        try
        {
            GameObject.Find("ADManager").GetComponent<ADManager>().requestRewardAD();
            Play.frames(3);
        }
        finally
        {
            RewardBasedVideoAd.Instance.leaveApp = false;
        }
        Assert.Equal(new[] { "rewarded video shown" }, AdRecord.events);
        Assert.Equal(1, Play.builds);
        Assert.False(Play.manager<Controller>().chancePanel.active);
        Assert.False(Play.bike.GetComponent<BikeMovement>().freeze);
        Assert.True(Play.manager<CarSpawner>().spawning);
        Assert.False(Play.manager<WaterSpawner>().waters.Single().GetComponent<Water>().freeze);
    }

    [Fact]
    public void aVideoClosedEarlyEndsTheRun()
    {
        Play.main();
        Play.frames(1);
        Play.carBesideBike(0);
        Play.frames(1);
        // A video closed before its end gives no revival, so Main reloads.
        RewardBasedVideoAd.Instance.closeEarly = true;
        try
        {
            GameObject.Find("ADManager").GetComponent<ADManager>().requestRewardAD();
            Play.frames(2);
        }
        finally
        {
            RewardBasedVideoAd.Instance.closeEarly = false;
        }
        Assert.Equal(2, Play.builds);
    }

    [Fact]
    public void withoutAdMobAdsUnityAdsServeAndASkipEndsTheRun()
    {
        Play.main();
        ADManager ads = GameObject.Find("ADManager").GetComponent<ADManager>();
        // With an empty rewarded_key and interstitials off, both Unity Ads shows are recorded. The
        // Skipped result then ends the run.
        ads.rewarded_key = "";
        ads.enableInterstitial = false;
        Play.frames(1);
        // Spawning is still off here because the tutorial is not done.
        Assert.False(Play.manager<CarSpawner>().spawning);
        Play.carBesideBike(0);
        Play.frames(1);
        AdRecord.events.Clear();
        Advertisement.result = ShowResult.Skipped;
        try
        {
            ads.requestRewardAD();
            Play.frames(2);
        }
        finally
        {
            Advertisement.result = ShowResult.Finished;
        }
        Assert.Equal(new[] { "Unity Ads rewardedVideo shown", "Unity Ads video shown" }, AdRecord.events);
        Assert.Equal(2, Play.builds);
    }

    [Fact]
    public void withTheKeySetByThisTestNoInterstitialShows()
    {
        Play.main();
        // With this key stored as 1 before the first frame, two crashes still reload Main but
        // record no ad event at all.
        PlayerPrefs.SetInt("dnmal2asf*74hfd", 1);
        Play.frames(1);
        AdRecord.events.Clear();
        Play.carBesideBike(0);
        Play.frames(1);
        Play.carBesideBike(0);
        Play.frames(1);
        Assert.Equal(2, Play.builds);
        Assert.Empty(AdRecord.events);
    }

    [Fact]
    public void aRequestedBannerShowsUntilRemoved()
    {
        Play.main();
        Play.frames(1);
        AdRecord.events.Clear();
        ADManager ads = GameObject.Find("ADManager").GetComponent<ADManager>();
        // The banner's show is recorded at once. Its destruction is checked after a frame has
        // passed.
        ads.requestBanner();
        Assert.Equal(new[] { "banner shown" }, AdRecord.events);
        ads.removeBanner();
        Play.frames(1);
        Assert.Equal(new[] { "banner shown", "banner destroyed" }, AdRecord.events);
    }
}
