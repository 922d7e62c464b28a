using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

// The engine stand-in keeps one world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Opens a round through the start's own scene builder, each with a PlayerPrefs file of its own.
static class test_scene
{
    public static eater_mainScript main => eater_start.mainScript;
    public static eater_eaterScript eater => eater_start.eater;

    static StringWriter output;

    public static string open(string mode, int seed = 1, string prefs = null)
    {
        eater_start.output = output = new StringWriter();
        prefs ??= Path.GetTempFileName();
        eater_start.open(mode, seed, prefs);
        return prefs;
    }

    // An item of the game's kind, placed where the contacts will meet it.
    public static GameObject drop(GameObject template, string name, Sprite look, float x, float y)
    {
        var item = Object.Instantiate(template);
        item.SetActive(true);
        item.name = name;
        item.tag = "insObj";
        item.GetComponent<SpriteRenderer>().sprite = look;
        item.GetComponent<SpriteRenderer>().enabled = true;
        item.GetComponent<PolygonCollider2D>().enabled = true;
        item.transform.position = new Vector3(x, y);
        return item;
    }

    // A power-up of that look reaches the eater 0.1 s after this returns.
    public static void pick_up(Func<Sprite> look, string mode = "arcade")
    {
        open(mode);
        run(0.6);
        drop(main.powerup, "powerup_99", look(), -1, 0);
    }

    public static void run(double seconds) => eater_start.run(seconds);

    // The contacts of the eater that the start has reported, such as "hit enemy_".
    public static int reported(string contact) => output.ToString().Split('\n').Count(line => line.Contains(contact) && line.EndsWith("by eater"));

    public static void aim_up() => eater_start.command("aim", "960", "1000");

    public static float facing => main.rotator.transform.eulerAngles.z;

    public static string sprite(GameObject shown) => shown.GetComponent<SpriteRenderer>().sprite?.name;

    public static float distance(GameObject item) => (float)Math.Sqrt(item.transform.position.x * item.transform.position.x + item.transform.position.y * item.transform.position.y);
}
