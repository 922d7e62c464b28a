using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Opens a round through the start's own scene builder, each with a PlayerPrefs file of its own.
static class scene
{
    public static eater_mainScript main => eater_start.mainScript;
    public static eater_eaterScript eater => eater_start.eater;

    public static string open(string mode, int seed = 1, string prefs = null)
    {
        eater_start.output = TextWriter.Null;
        prefs ??= Path.GetTempFileName();
        eater_start.open(mode, seed, prefs);
        return prefs;
    }

    public static string sprite(GameObject shown) => shown.GetComponent<SpriteRenderer>().sprite?.name;

    public static float distance(GameObject item) => (float)Math.Sqrt(item.transform.position.x * item.transform.position.x + item.transform.position.y * item.transform.position.y);
}
