using UnityEngine;

// The engine stand-in holds one scene, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's Main scene on a reset engine stand-in, as the start does.
/// </summary>
static class Play
{
    public static int builds;

    public static void main()
    {
        EngineHost.Reset();
        UnityEngine.Random.InitState(1);
        builds = 0;
        EngineHost.RegisterScene("Main", () =>
        {
            MainScene.build();
            builds++;
        });
        EngineHost.Load("Main");
    }

    public static void frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.Step(1 / 60f);
        }
    }

    public static void hold(float x, TouchPhase phase, int count)
    {
        Input.touches.Add(new Touch { fingerId = 0, position = new Vector2(x, 500), phase = phase });
        frames(count);
        Input.touches.Clear();
    }

    public static void tap(float x)
    {
        hold(x, TouchPhase.Began, 1);
        hold(x, TouchPhase.Ended, 1);
    }

    public static T manager<T>()
    {
        return GameObject.Find("Manager").GetComponent<T>();
    }

    public static GameObject bike
    {
        get { return GameObject.Find("Bike"); }
    }

    // A car from the scene's prefab, with its middle z offset from the bike.
    public static GameObject carBesideBike(float dz, string prefab = "car")
    {
        CarSpawner spawner = manager<CarSpawner>();
        Vector3 p = bike.transform.position + new Vector3(0, 0, dz);
        return Object.Instantiate(prefab == "car" ? spawner.car : spawner.powerup, p, Quaternion.identity);
    }

    public static bool exists(Object o)
    {
        return o ? true : false;
    }
}
