// The start: does the host's part that the Unity engine does for the play scene. It builds the scene as the
// editor's inspector wires it, feeds the input, reports the contacts that the physics would find, runs the
// frames and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class eater_start
{
    public static eater_mainScript mainScript;
    public static eater_eaterScript eater;
    public static pause_menu pause;
    public static TextWriter output = Console.Out;

    static int frame;
    static readonly HashSet<(GameObject, string)> met = new HashSet<(GameObject, string)>();
    // Sprites that the scripts compare by name; every other sprite takes its field's name.
    static readonly Dictionary<string, string> sprite_names = new Dictionary<string, string> { ["sp_enemy_2"] = "enemy_2", ["sp_health_5"] = "health_5", ["sp_powerup_3"] = "powerup_3" };

    // Arguments: arcade or survival, the real seconds to run, an optional seed. Input: "<t> aim <x> <y>",
    // "<t> release", "<t> pause" or "<t> resume" a line. EATER_PREFS names the PlayerPrefs file.
    public static int Main(string[] args)
    {
        if (args.Length < 2 || (args[0] != "arcade" && args[0] != "survival"))
        {
            Console.Error.WriteLine("usage: example arcade|survival <seconds> [seed] < input");
            return 2;
        }
        open(args[0], args.Length > 2 ? int.Parse(args[2]) : null, Environment.GetEnvironmentVariable("EATER_PREFS") ?? "eater_prefs.txt");
        var input = Console.In.ReadToEnd().Split('\n').Select(line => line.Split(' ', StringSplitOptions.RemoveEmptyEntries)).Where(fields => fields.Length > 1);
        run(double.Parse(args[1], CultureInfo.InvariantCulture), new Queue<string[]>(input.OrderBy(fields => double.Parse(fields[0], CultureInfo.InvariantCulture))));
        PlayerPrefs.Save();
        return 0;
    }

    // A new world with the scene loaded; its scripts start on the next frame.
    public static void open(string mode, int? seed, string prefs_path)
    {
        PlayerLoop.Reset();
        PlayerPrefs.Open(prefs_path);
        // The menu scene that stores the mode is not part of this code.
        PlayerPrefs.SetInt("kidss", mode == "survival" ? 1 : 0);
        if (seed.HasValue)
        {
            UnityEngine.Random.InitState(seed.Value);
        }
        SceneManager.Builder = build_scene;
        SceneManager.LoadScene("eater");
        frame = 0;
        run(PlayerLoop.Step);
        PlayerLoop.ContactStep = contact_step;
    }

    // Runs frames of 0.02 s real time, taking each input line ("<t> <command> ...") once its time has come.
    public static void run(double seconds, Queue<string[]> input = null)
    {
        for (int end = frame + (int)Math.Round(seconds / PlayerLoop.Step); frame < end;)
        {
            while (input?.Count > 0 && double.Parse(input.Peek()[0], CultureInfo.InvariantCulture) <= frame * PlayerLoop.Step)
            {
                command(input.Dequeue().Skip(1).ToArray());
            }
            PlayerLoop.RunFrame();
            if (++frame % 50 == 0)
            {
                report();
            }
        }
    }

    public static void command(params string[] fields)
    {
        switch (fields[0])
        {
            case "aim":
                Input.mousePosition = new Vector3(float.Parse(fields[1], CultureInfo.InvariantCulture), float.Parse(fields[2], CultureInfo.InvariantCulture));
                Input.SetAxis("Fire1", 1);
                break;
            case "release":
                Input.SetAxis("Fire1", 0);
                break;
            case "pause":
                pause.pause_game();
                break;
            case "resume":
                pause.resume_game();
                break;
        }
    }

    static void build_scene()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 0, -10);
        var rotator = new GameObject("rotator");
        rotator.AddComponent<SpriteRenderer>();
        rotator.AddComponent<PolygonCollider2D>();
        rotator.AddComponent<BoxCollider2D>().enabled = false;
        mainScript = rotator.AddComponent<eater_mainScript>();
        mainScript.rotator = rotator;
        eater = new GameObject("eater").AddComponent<eater_eaterScript>();
        pause = new GameObject("pause_menu").AddComponent<pause_menu>();
        var wired = new Dictionary<Type, object> { [typeof(Camera)] = camera.AddComponent<Camera>(), [typeof(eater_mainScript)] = mainScript, [typeof(eater_eaterScript)] = eater, [typeof(pause_menu)] = pause };
        foreach (var script in new MonoBehaviour[] { mainScript, eater, pause })
        {
            foreach (var field in script.GetType().GetFields().Where(field => field.GetValue(script) == null))
            {
                field.SetValue(script, wired.TryGetValue(field.FieldType, out var value) ? value : make(field));
            }
        }
        // The catch code writes comboNames[combo].
        mainScript.comboNames.AddRange(Enumerable.Repeat("", 10));
        mainScript.enemy.GetComponent<SpriteRenderer>().sprite = mainScript.sp_enemy_1;
        met.Clear();
    }

    // What the inspector holds for a field: a blank placeholder sprite, an object, or a component on an object of its own.
    static object make(FieldInfo field)
    {
        if (field.FieldType == typeof(Sprite))
        {
            return new Sprite { name = sprite_names.GetValueOrDefault(field.Name, field.Name) };
        }
        if (field.FieldType == typeof(Material))
        {
            return new Material { name = field.Name };
        }
        if (field.FieldType == typeof(GameObject))
        {
            // The spawn templates stay inactive; the scripts clone them.
            bool template = field.Name is "enemy" or "health" or "powerup" || field.Name.EndsWith("Background");
            var made = new GameObject(field.Name);
            made.AddComponent<SpriteRenderer>();
            if (template || field.Name == "eater_sprite")
            {
                made.AddComponent<PolygonCollider2D>();
            }
            if (field.Name.EndsWith("Background"))
            {
                made.AddComponent<Animator>();
            }
            made.SetActive(!template);
            return made;
        }
        return field.FieldType.IsSubclassOf(typeof(Component)) ? new GameObject(field.Name).AddComponent(field.FieldType) : null;
    }

    // The physics, after each FixedUpdate: the rotator catches an item within 1.5 units and 45 degrees of its
    // facing, else the eater is hit within 0.8; the shield's box meets items within 2.5, and backdrops meet
    // both within 0.8. Each pair meets once.
    static void contact_step()
    {
        var rotator = mainScript.rotator;
        var eater_collider = eater.eater_sprite.GetComponent<PolygonCollider2D>();
        var rotator_collider = rotator.GetComponent<PolygonCollider2D>();
        float facing = rotator.transform.eulerAngles.z;
        foreach (var item in GameObject.FindGameObjectsWithTag("insObj"))
        {
            var collider = item.GetComponent<PolygonCollider2D>();
            if (collider == null || !collider.enabled)
            {
                continue;
            }
            var at = item.transform.position;
            float distance = (float)Math.Sqrt(at.x * at.x + at.y * at.y);
            float off_facing = ((Mathf.Atan2(at.y, at.x) * Mathf.Rad2Deg - facing) % 360 + 540) % 360 - 180;
            if (distance <= 1.5f && Math.Abs(off_facing) <= 45 && rotator_collider != null && rotator_collider.enabled)
            {
                meet(item, rotator, "OnCollisionEnter2D", new Collision2D(item), "catch");
            }
            else if (distance <= 0.8f && eater_collider != null && eater_collider.enabled)
            {
                meet(item, eater.gameObject, "OnCollisionEnter2D", new Collision2D(item), "hit");
            }
            if (distance <= 2.5f && collider.enabled && rotator.GetComponent<BoxCollider2D>().enabled)
            {
                meet(item, rotator, "OnTriggerEnter2D", collider, "shield");
            }
        }
        foreach (var backdrop in GameObject.FindGameObjectsWithTag("enemy_backdrop"))
        {
            var at = backdrop.transform.position;
            if (Math.Sqrt(at.x * at.x + at.y * at.y) <= 0.8)
            {
                meet(backdrop, rotator, "OnTriggerEnter2D", backdrop.GetComponent<PolygonCollider2D>(), "backdrop");
                meet(backdrop, eater.gameObject, "OnTriggerEnter2D", backdrop.GetComponent<PolygonCollider2D>(), "backdrop");
            }
        }
    }

    static void meet(GameObject item, GameObject receiver, string message, object contact, string what)
    {
        if (met.Add((item, what + receiver.name)))
        {
            output.WriteLine($"{Time.timeSinceLevelLoad,7:0.00}  {what} {item.name} by {receiver.name}");
            receiver.SendMessage(message, contact);
        }
    }

    // A line of what the screen shows.
    static void report()
    {
        string sprite(GameObject shown) => shown.GetComponent<SpriteRenderer>().sprite?.name ?? "-";
        var effects = new[] { eater.heal, eater.poison, eater.freeze, eater.chilly, eater.shield, eater.alcohol, eater.specs }.Where(effect => effect.isPlaying).Select(effect => effect.gameObject.name);
        output.WriteLine(string.Join("  ",
            $"{Time.timeSinceLevelLoad,7:0.00} s",
            $"health {eater.healthCounter} {sprite(eater.health_parent)}",
            $"score {mainScript.score.text}",
            $"high {(mainScript.highscore.characterSize > 0 ? mainScript.highscore.text : "-")}",
            $"com {mainScript.com} {(mainScript.combo_parent.activeSelf ? sprite(mainScript.combo_parent) : "-")}",
            $"char {sprite(eater.eater_sprite)}",
            $"rotator {sprite(mainScript.rotator)} at {mainScript.rotator.transform.eulerAngles.z:0}",
            $"items {GameObject.FindGameObjectsWithTag("insObj").Count(item => item.GetComponent<SpriteRenderer>().enabled)}",
            $"effects {string.Join(",", effects.DefaultIfEmpty("-"))}",
            $"loading {(eater.loadingScreen.activeSelf ? mainScript.slider.value.ToString("0.00") : "-")}",
            $"banner {sprite(pause.Banner)}",
            $"timeScale {Time.timeScale}"));
    }
}
