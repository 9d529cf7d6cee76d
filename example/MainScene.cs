/*
 * Puts the Main scene together in code. A Manager object carries the spawner, water spawner,
 * controller and score. Prototypes of the car, pickup, water and explosion are handed to
 * EngineHost.Prefab. A canvas holds the texts and panels, with the colour components that tint
 * them. The bike, an ADManager and the tutorial follow. The manager object is handed to the
 * components that look up CarSpawner and the rest with GetComponent on it, and cross references
 * are set as fields once both ends exist.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the Main scene holds, with what a scene sets in the Inspector. Art is a
/// blank placeholder.
/// </summary>
public static class MainScene
{
    public static void build()
    {
        // Controller reaches CarSpawner and WaterSpawner with GetComponent on its own object, so
        // these four components have to share this one object.
        GameObject manager = new GameObject("Manager");
        CarSpawner spawner = manager.AddComponent<CarSpawner>();
        WaterSpawner waterSpawner = manager.AddComponent<WaterSpawner>();
        Controller controller = manager.AddComponent<Controller>();
        Score score = manager.AddComponent<Score>();

        GameObject car = new GameObject("car") { tag = "car" };
        car.AddComponent<Car>().speed = 90;
        car.AddComponent<BoxCollider>().size = new Vector3(8, 4, 4);
        // The car box spans z from -2 to 2, so the two 2-deep boxes centred at -5 and 5 span -6 to
        // -4 and 4 to 6: a band along each side of the car, 2 units off it.
        foreach (float side in new float[] { -5, 5 })
        {
            GameObject closeCall = child(car, "closecall");
            closeCall.tag = "closecall";
            closeCall.transform.localPosition = new Vector3(0, 0, side);
            closeCall.AddComponent<BoxCollider>().size = new Vector3(8, 4, 2);
        }
        // Prefab is called only once the children exist, because it takes out of the scene only
        // the children the object has at that moment.
        spawner.car = EngineHost.Prefab(car);
        // The pickup comes down the road like a car.
        GameObject powerup = new GameObject("powerup") { tag = "powerup" };
        powerup.AddComponent<Car>().speed = 90;
        powerup.AddComponent<BoxCollider>().size = new Vector3(3, 3, 3);
        spawner.powerup = EngineHost.Prefab(powerup);
        GameObject water = new GameObject("water");
        water.AddComponent<Water>();
        waterSpawner.water = EngineHost.Prefab(water);
        waterSpawner.speed = 200;

        GameObject canvas = new GameObject("Canvas");
        GameObject highscore = child(canvas, "highscore");
        Text scoreText = child(canvas, "score").AddComponent<Text>();
        child(canvas, "cash").AddComponent<Text>().gameObject.AddComponent<Cash>();
        GameObject chancePanel = child(canvas, "chance");
        chancePanel.AddComponent<Image>();
        chancePanel.AddComponent<circleTimer>();
        // Starts hidden; Controller.offerChance shows it.
        chancePanel.active = false;
        GameObject background = child(canvas, "background");
        background.AddComponent<Image>();
        highscore.AddComponent<Text>();
        for (int i = 5; i < 9; i++)
        {
            child(canvas, "panel " + i);
        }
        GameObject rewardText = child(canvas, "reward");
        rewardText.AddComponent<Text>();
        rewardText.AddComponent<rewardTextPosition>();

        ColorLerp colorLerp = canvas.AddComponent<ColorLerp>();
        colorLerp.yellow = new Color(1, 0.92f, 0.016f, 1);
        colorLerp.purple = new Color(0.5f, 0, 0.5f, 1);
        colorLerp.blue = new Color(0, 0, 1, 1);
        colorLerp.red = new Color(1, 0, 0, 1);
        colorLerp.green = new Color(0, 1, 0, 1);
        colorLerp.white = new Color(1, 1, 1, 1);
        colorLerp.scoreText = scoreText;
        colorLerp.score = score;
        colorLerp.objects.Add(background);
        // Constructing the shader registers its name, so a later Shader.Find("Standard") returns
        // this one.
        colorLerp.mats.Add(new Material(new Shader("Standard")));
        Colorizer colorizer = canvas.AddComponent<Colorizer>();
        colorizer.color = colorLerp;
        colorizer.opacity = 0.8f;
        colorizer.items.Add(highscore);
        colorizer.items.Add(scoreText.gameObject);

        GameObject bike = new GameObject("Bike");
        // Added before the position is set: the RectTransform replaces the object's first
        // Transform, and bike.transform then refers to it.
        bike.AddComponent<RectTransform>();
        bike.transform.position = new Vector3(-30, 0, 0);
        // A new Quaternion is all zero; setting eulerAngles overwrites all four parts.
        Quaternion rest = new Quaternion();
        rest.eulerAngles = new Vector3(-90, 0, 90);
        bike.transform.rotation = rest;
        bike.AddComponent<BoxCollider>().size = new Vector3(4, 4, 4);
        bike.AddComponent<MeshFilter>();
        bike.AddComponent<BikeMovement>();
        CollisionDetection collision = bike.AddComponent<CollisionDetection>();
        collision.manager = manager;
        collision.rewardText = rewardText;
        collision.explosion = EngineHost.Prefab(new GameObject("explosion"));
        Powerup powerupMode = bike.AddComponent<Powerup>();
        powerupMode.manager = manager;
        powerupMode.duration = 5;
        BikeChanger changer = bike.AddComponent<BikeChanger>();
        changer.bike1 = new Mesh();
        changer.bike2 = new Mesh();
        changer.bike3 = new Mesh();
        changer.bike4 = new Mesh();
        changer.bike5 = new Mesh();

        ADManager ads = new GameObject("ADManager").AddComponent<ADManager>();
        ads.manager = manager;
        ads.enableBanner = true;
        ads.enableInterstitial = true;
        ads.enableRewarded = true;
        ads.app_key = "app-example";
        ads.banner_key = "banner-example";
        ads.interstitial_key = "interstitial-example";
        ads.rewarded_key = "rewarded-example";

        controller.bike = bike;
        controller.chancePanel = chancePanel;
        controller.adManager = ads;

        GameObject tutorial = new GameObject("Tutorial");
        tutorial.AddComponent<Tutorial>().manager = manager;
        child(tutorial, "tap right").active = false;
        child(tutorial, "tap left").active = false;
    }

    /// <summary>
    /// Setting parent keeps the world position, so the new object, made at the origin, gets its
    /// parent's position negated as localPosition; callers that need another place set
    /// localPosition afterwards.
    /// </summary>
    static GameObject child(GameObject parent, string name)
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent.transform;
        return o;
    }
}
