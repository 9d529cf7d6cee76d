// The start: does the engine's part for the Main scene on the engine stand-in. It builds the
// scene, steps frames of 1/60 s, touches as a player would and prints what happens, each line
// read from the project's own objects. The player's log (Debug.Log) goes to standard error.
using System;
using UnityEngine;
using UnityEngine.UI;

UnityEngine.Random.InitState(6);
System.Random player = new System.Random(6);
// The three lanes and the two gaps between them.
float[] spots = { -3.38f, 8.92f, -15.46f, 2.77f, -9.42f };
int builds = 0;
float seconds = 0;
GameObject manager = null;
EngineHost.RegisterScene("Main", () =>
{
    if (manager != null)
    {
        Console.WriteLine($"run ended at {seconds:F1} s: score {manager.GetComponent<Score>().score}");
    }
    MainScene.build();
    builds++;
    Console.WriteLine("scene " + UnityEngine.SceneManagement.SceneManager.loadedScene + " loaded");
});
EngineHost.Load("Main");
manager = GameObject.Find("Manager");
CarSpawner spawner = manager.GetComponent<CarSpawner>();
GameObject tutorial = GameObject.Find("Tutorial");
GameObject bike = GameObject.Find("Bike");
GameObject chancePanel = manager.GetComponent<Controller>().chancePanel;
Text rewardText = GameObject.Find("reward").GetComponent<Text>();
bool tutorialDone = false, offered = false, revived = false, powered = false;
int score = 0;
float target = 0;

for (int frame = 1; builds < 2; frame++)
{
    // The two tutorial taps (right, then left), then a new spot now and then, held until reached.
    Input.touches.Clear();
    if (frame == 30 || frame == 31 || frame == 60 || frame == 61)
    {
        touch(frame < 60 ? 900 : 180, frame % 2 == 0 ? TouchPhase.Began : TouchPhase.Ended);
    }
    else if (frame > 90)
    {
        if (frame % 90 == 0)
        {
            target = spots[player.Next(spots.Length)];
        }
        float z = bike.transform.position.z;
        if (Math.Abs(z - target) > 1)
        {
            touch(target < z ? 900 : 180, TouchPhase.Moved);
        }
    }
    EngineHost.Step(1 / 60f);
    seconds = frame / 60f;
    if (builds == 2)
    {
        break;
    }

    if (!tutorialDone && !tutorial.active)
    {
        tutorialDone = true;
        Console.WriteLine($"tutorial done at {seconds:F1} s: spawning {spawner.spawning}");
    }
    if (frame % 600 == 0)
    {
        Console.WriteLine($"{seconds:F0} s: level {spawner.level:F1}, score {manager.GetComponent<Score>().score}, cars on the road {spawner.activeCars.Count}");
    }
    if (manager.GetComponent<Score>().score != score)
    {
        score = manager.GetComponent<Score>().score;
        Console.WriteLine((rewardText.text == "+200" ? "close call " : "power-up smash ") + rewardText.text + $", score {score}");
    }
    if (bike.GetComponent<Powerup>().powerupEnabled != powered)
    {
        powered = !powered;
        Console.WriteLine("power-up mode " + (powered ? "on" : "off"));
    }
    if (!offered && chancePanel.active)
    {
        offered = true;
        Console.WriteLine($"crash at {seconds:F1} s: bike frozen {bike.GetComponent<BikeMovement>().freeze}, second chance offered, spawning {spawner.spawning}");
        // The panel's button.
        GameObject.Find("ADManager").GetComponent<ADManager>().requestRewardAD();
    }
    if (offered && !revived && !chancePanel.active && !bike.GetComponent<BikeMovement>().freeze)
    {
        revived = true;
        Console.WriteLine($"revived at {seconds:F1} s: spawning {spawner.spawning}");
    }
}

void touch(float x, TouchPhase phase)
{
    Input.touches.Add(new Touch { fingerId = 0, position = new Vector2(x, 500), phase = phase });
}
