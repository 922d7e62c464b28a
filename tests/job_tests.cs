/*
 * Checks the normal running of a round through test_scene: spawn timing, aiming the rotator,
 * catches and the combo score, health from enemies and food, each power-up's effect, the saved
 * record, game over, pause, and arcade's character change at full health. Each test opens a fresh
 * round with its own prefs file and places items by hand. Items at x -1 meet the eater, and items
 * at x 1.6 count as catches. It then advances simulated time and asserts on the scripts' fields,
 * sprite names, positions and the start's output.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static test_scene;

public class job_tests
{
    [Fact]
    public void enemies_and_food_spawn_every_2_s_power_ups_from_10_s_and_the_eleventh_enemy_removes_the_first()
    {
        open("arcade");
        run(1.9);
        Assert.Null(GameObject.Find("enemy_1"));
        run(0.2);
        Assert.NotNull(GameObject.Find("enemy_1"));
        Assert.NotNull(GameObject.Find("health_1"));
        run(2);
        Assert.NotNull(GameObject.Find("enemy_2"));
        Assert.NotNull(GameObject.Find("health_2"));
        run(5.7);
        Assert.Null(GameObject.Find("powerup_1"));
        run(0.2);
        Assert.NotNull(GameObject.Find("powerup_1"));

        open("survival");
        // At 21.9 s ten enemies have spawned at 2 s intervals. The eleventh comes at 22 s, and by
        // 22.5 s it has replaced enemy_1 while enemy_2 remains.
        run(21.9);
        Assert.NotNull(GameObject.Find("enemy_1"));
        Assert.Null(GameObject.Find("enemy_11"));
        run(0.6);
        Assert.NotNull(GameObject.Find("enemy_11"));
        Assert.Null(GameObject.Find("enemy_1"));
        Assert.NotNull(GameObject.Find("enemy_2"));
        Assert.All(GameObject.FindGameObjectsWithTag("insObj"), item => Assert.DoesNotContain("health_", item.name));
    }

    [Fact]
    public void fire1_turns_the_rotator_toward_the_pointer_and_release_leaves_it()
    {
        open("arcade");
        run(0.1);
        aim_up();
        run(0.1);
        Assert.Equal(90f, facing, 0.5f);

        // After release the pointer moves away from the aimed point, so an unchanged 90 degrees
        // shows the rotator no longer follows it.
        eater_start.command("release");
        Input.mousePosition = new Vector3(1400, 540);
        run(0.5);
        Assert.Equal(90f, facing, 0.5f);
    }

    [Fact]
    public void enemies_caught_in_a_row_build_the_combo_and_score_and_food_breaks_it()
    {
        open("arcade");
        run(0.6);
        for (int caught = 1; caught <= 3; caught++)
        {
            drop(main.enemy, "enemy_9" + caught, main.sp_enemy_1, 1.6f, 0);
            run(0.2);
            Assert.Equal(caught, main.com);
            Assert.Equal("com_" + caught, sprite(main.combo_parent));
            Assert.True(main.combo_parent.activeSelf);
        }
        // Three catches score 1 + 2 + 3 = 6, each adding the combo it reaches.
        Assert.Equal("6", main.score.text);

        drop(main.health, "health_99", main.sp_health_1, 1.6f, 0);
        run(0.2);
        Assert.Equal(0, main.com);
        Assert.False(main.combo_parent.activeSelf);
        Assert.Equal("6", main.score.text);
    }

    [Fact]
    public void an_enemy_reaching_the_eater_takes_5_health_and_food_gives_5_each_once()
    {
        open("arcade");
        run(0.6);
        drop(main.enemy, "enemy_99", main.sp_enemy_1, -1, 0);
        run(1);
        // Arcade starts at 40, so one enemy leaves 35. The bar sprite is health / 5, here
        // health_7, and health_8 once food brings it back to 40.
        Assert.Equal(35f, eater.healthCounter);
        Assert.Equal("health_7", sprite(eater.health_parent));

        drop(main.health, "health_99", main.sp_health_1, -1, 0);
        run(1);
        Assert.Equal(40f, eater.healthCounter);
        Assert.Equal("health_8", sprite(eater.health_parent));
    }

    // Health less what the round's own enemies took and plus what its food gave.
    static float health_from_spells => eater.healthCounter + 5 * reported("hit enemy_") - 5 * reported("hit health_");

    [Fact]
    public void heal_gives_5_over_about_5_s_under_a_loading_bar_that_fills_and_hides()
    {
        pick_up(() => main.sp_powerup_1);
        run(2.6);
        // Heal starts from 40 about 0.1 s after pick_up, so 2.5 s of a 5 s heal gives about 42.5.
        // health_from_spells cancels any spawned enemy or food the eater met.
        Assert.InRange(health_from_spells, 41f, 44f);
        Assert.True(eater.loadingScreen.activeSelf);
        Assert.InRange(main.slider.value, 0.4f, 0.6f);

        run(3.5);
        // 6.1 s after pick_up is past the heal's end, so the full 5 has been added.
        Assert.Equal(45f, health_from_spells);
        Assert.False(eater.loadingScreen.activeSelf);
        Assert.False(eater.heal.isPlaying);
    }

    [Fact]
    public void poison_takes_5()
    {
        pick_up(() => main.sp_powerup_2);
        run(6);
        Assert.Equal(35f, health_from_spells);
        Assert.False(eater.poison.isPlaying);
    }

    [Fact]
    public void freeze_keeps_the_pointer_from_turning_the_rotator_for_a_while()
    {
        pick_up(() => main.sp_powerup_3);
        aim_up();
        run(0.2);
        // This aim, 0.3 s after the pickup, points to 270 degrees. Freeze holds it off for at
        // least 2 s, and by 6 s the rotator has turned.
        eater_start.command("aim", "960", "80");
        run(2);
        Assert.Equal(90f, facing, 1f);

        run(4);
        Assert.Equal(270f, facing, 1f);
    }

    [Fact]
    public void red_chilli_moves_items_at_speed_5_then_the_schedule_takes_over()
    {
        pick_up(() => main.sp_powerup_4);
        run(0.5);
        var fast = drop(main.enemy, "enemy_98", main.sp_enemy_1, 0, 9);
        run(0.5);
        // Dropped at distance 9 from the origin, the enemy covers 2.5 in 0.5 s under chilli, which
        // is speed 5.
        Assert.Equal(2.5f, 9 - distance(fast), 0.11f);

        run(10);
        var slow = drop(main.enemy, "enemy_99", main.sp_enemy_1, 0, 9);
        run(0.5);
        // Eleven seconds after the pickup, a new enemy covers 1.5 in 0.5 s, which is speed 3.
        Assert.Equal(1.5f, 9 - distance(slow), 0.07f);
    }

    [Fact]
    public void the_shield_destroys_an_enemy_that_enters_its_box()
    {
        pick_up(() => main.sp_powerup_5);
        run(0.2);
        drop(main.enemy, "enemy_99", main.sp_enemy_1, 0, 3.5f);
        run(0.5);
        Assert.Null(GameObject.Find("enemy_99"));
    }

    [Fact]
    public void spectacles_zoom_the_camera_out_and_back_to_5()
    {
        pick_up(() => main.sp_powerup_7);
        run(2);
        Assert.True(main.kamera.orthographicSize > 5.5f);
        run(3);
        Assert.Equal(5f, main.kamera.orthographicSize, 0.001f);

        // Five passes, then the effect stops.
        run(22);
        Assert.False(eater.specs.isPlaying);
    }

    [Fact]
    public void powerup_8_starts_one_of_the_seven_spells()
    {
        pick_up(() => main.sp_powerup_8);
        run(0.3);
        // Passes if any one of the seven effects is playing.
        Assert.Contains(new[] { eater.heal, eater.poison, eater.freeze, eater.chilly, eater.shield, eater.alcohol, eater.specs }, effect => effect.isPlaying);
    }

    // Passing the record raises it and plays the record effect once; the next round reads it from the file.
    static void the_record_rises_and_lasts(string mode, string key, Action raise)
    {
        // open returns the new prefs path, so the round reopened at the end reads the same file.
        string prefs = open(mode);
        raise();
        int first = PlayerPrefs.GetInt(key);
        Assert.True(first > 0);
        Assert.True(main.Broke_particle.isPlaying);

        main.Broke_particle.Stop();
        raise();
        int record = PlayerPrefs.GetInt(key);
        Assert.True(record > first);
        // Stopping the effect first gives this check meaning: a second rise in the same round must
        // not restart it.
        Assert.False(main.Broke_particle.isPlaying);

        // Save writes the record into that file before open starts a seed 2 round on it.
        PlayerPrefs.Save();
        open(mode, 2, prefs);
        run(0.1);
        Assert.Equal(record.ToString(), main.highscore.text);
    }

    [Fact]
    public void the_survival_record_rises_with_the_seconds_survived_and_lasts()
    {
        the_record_rises_and_lasts("survival", "highscore_pref_survival", () => run(1.5));
    }

    [Fact]
    public void the_arcade_record_rises_with_the_combo_score_and_lasts()
    {
        int caught = 0;
        // caught persists across both calls, giving enemy_91 and then enemy_92. The first catch
        // sets combo_score to 1, and the second to 1 + 2 = 3, above the first.
        the_record_rises_and_lasts("arcade", "highscore_pref_arcade", () =>
        {
            run(0.6);
            drop(main.enemy, "enemy_9" + ++caught, main.sp_enemy_1, 1.6f, 0);
            run(0.2);
        });
    }

    [Fact]
    public void at_0_health_the_game_is_over_and_retry_starts_a_new_round()
    {
        open("arcade");
        run(4.5);
        // Arcade's 40 / 5 = 8 enemies take exactly 40, landing on 0 rather than below it.
        for (int i = 0; i < eater.healthCounter / 5; i++)
        {
            drop(main.enemy, "enemy_9" + i, main.sp_enemy_1, -1, 0);
        }
        run(0.2);
        Assert.Equal(0f, eater.healthCounter);
        Assert.Equal(0f, Time.timeScale);
        Assert.Same(main.GameoverSprite, eater_start.pause.Banner.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(eater_start.pause.retryBtnSprite, eater_start.pause.resume.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(2f, eater.blurEffect_Value.GetFloat("_Size"));
        // Over 1 s of game over, enemy_1 stays put while the death sound advances about a second.
        var enemy = GameObject.Find("enemy_1").transform.position;
        run(1);
        Assert.Equal(enemy, GameObject.Find("enemy_1").transform.position);
        Assert.True(main.death_sound.time >= 0.99f);

        eater_start.command("resume");
        run(0.1);
        // Resume acts as retry here and starts a new arcade round at 40 health with time running.
        Assert.Equal(40f, eater.healthCounter);
        Assert.Equal(1f, Time.timeScale);
        Assert.Same(main.PauseSprite, eater_start.pause.Banner.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void pause_stops_time_and_shows_the_high_score_and_resume_moves_items_again()
    {
        open("arcade");
        run(2.5);
        eater_start.command("pause");
        run(0.1);
        var enemy = GameObject.Find("enemy_1");
        var paused_at = enemy.transform.position;
        float paused_distance = distance(enemy);
        // timeSinceLevelLoad is scaled time, so it must also stand still at timeScale 0.
        float level_time = Time.timeSinceLevelLoad;
        run(1);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(level_time, Time.timeSinceLevelLoad);
        Assert.Equal(paused_at, enemy.transform.position);
        Assert.True(main.highscore.characterSize > 0);

        eater_start.command("resume");
        run(0.2);
        // distance is measured from the origin, so a smaller value means the enemy moved inward
        // again.
        Assert.True(distance(enemy) < paused_distance);
    }

    [Fact]
    public void at_100_health_arcade_draws_a_new_character_and_goes_back_to_40()
    {
        open("arcade");
        run(0.6);
        var collider = eater.eater_sprite.GetComponent<PolygonCollider2D>();
        // Twelve foods add 60 to arcade's 40 and reach 100 in one step.
        for (int i = 0; i < 12; i++)
        {
            drop(main.health, "health_9" + i, main.sp_health_1, -1, 0);
        }
        run(0.2);
        Assert.Equal(40f, eater.healthCounter);
        Assert.NotSame(collider, eater.eater_sprite.GetComponent<PolygonCollider2D>());
        Assert.Contains(sprite(eater.eater_sprite), Enumerable.Range(1, 5).Select(i => "char_" + i));
        Assert.True(main.ready_set_go_parent.activeSelf);
    }
}
