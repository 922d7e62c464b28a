/*
 * Drives scripted rounds through test_scene to pin down edge cases: effects that run out, health
 * pushed past its limits, the rotator's random draw and the combo arithmetic. Each test opens a
 * fresh round with its own prefs file, places items by hand, advances simulated time, then
 * asserts.
 */
using UnityEngine;
using Xunit;
using static test_scene;

public class fault_tests
{
    [Fact]
    public void an_alcohol_pickup_ends_and_the_pointer_aims_again()
    {
        pick_up(() => main.sp_powerup_6);
        eater_start.run(0.3);
        Assert.True(eater.alcohol.isPlaying);

        // One pickup runs one loading bar, filling it over 5 s.
        eater_start.run(2.5);
        // The pickup lands 0.1 s after pick_up returns, so 0.3 + 2.5 - 0.1 = 2.7 s into a 5 s bar
        // reads about 0.54.
        Assert.InRange(main.slider.value, 0.4f, 0.6f);
        aim_up();
        eater_start.run(7.3);

        Assert.False(eater.alcohol.isPlaying);
        Assert.False(eater.loadingScreen.activeSelf);
        // The camera's shake moves the centre by a few pixels.
        Assert.Equal(90f, facing, 1f);
    }

    [Theory]
    [InlineData("arcade")]
    [InlineData("survival")]
    public void health_taken_past_0_without_standing_on_it_ends_the_round(string mode)
    {
        pick_up(() => main.sp_powerup_2, mode);
        eater_start.run(0.2);
        // Poison has taken 1, so enemies taking 5 each step over 0.
        for (int i = 0; i <= eater.healthCounter / 5; i++)
        {
            drop(main.enemy, "enemy_9" + i, main.sp_enemy_1, -1, 0);
        }
        eater_start.run(0.2);

        Assert.True(eater.healthCounter < 0f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Same(main.GameoverSprite, eater_start.pause.Banner.GetComponent<SpriteRenderer>().sprite);
    }

    [Theory]
    [InlineData("arcade")]
    [InlineData("survival")]
    public void a_rotator_draw_of_0_picks_the_first_sprite_and_a_collider(string mode)
    {
        int seed = 0;
        // Opens rounds with seeds 0, 1, 2 and so on until one draws 0 on its first step.
        do
        {
            open(mode, seed++);
            eater_start.run(PlayerLoop.Step);
        }
        while (main.rotator_decider != 0);

        Assert.Same(main.rot_1, main.rotator.GetComponent<SpriteRenderer>().sprite);
        Assert.NotNull(main.rotator.GetComponent<PolygonCollider2D>());
    }

    [Fact]
    public void heal_at_full_health_keeps_it_at_100()
    {
        pick_up(() => main.sp_powerup_1, "survival");
        run(1.5);
        Assert.Equal(100f, eater.healthCounter);
    }

    [Fact]
    public void two_catches_in_one_step_do_not_count_again_in_later_catches()
    {
        open("arcade");
        run(0.6);
        drop(main.enemy, "enemy_91", main.sp_enemy_1, 1.6f, 0);
        drop(main.enemy, "enemy_92", main.sp_enemy_1, 1.6f, 0);
        run(0.2);
        int com = main.com;
        int score = PlayerPrefs.GetInt("combo_score");

        drop(main.enemy, "enemy_93", main.sp_enemy_1, 1.6f, 0);
        run(0.2);
        Assert.Equal(com + 1, main.com);
        // A catch adds the combo it reaches: with com at 2, for example, the third catch makes it
        // 3 and adds 3.
        Assert.Equal(score + com + 1, PlayerPrefs.GetInt("combo_score"));
    }

    [Fact]
    public void a_combo_score_of_120_changes_the_rotator_once()
    {
        open("arcade");
        run(0.6);
        var collider = main.rotator.GetComponent<PolygonCollider2D>();
        // Scores run 1, 3, 6 and so on, so the fifteenth catch, enemy_924, lands exactly on 120 =
        // 15 × 16 / 2.
        for (int caught = 10; PlayerPrefs.GetInt("combo_score") < 120; caught++)
        {
            drop(main.enemy, "enemy_9" + caught, main.sp_enemy_1, 1.6f, 0);
            run(0.06);
        }
        Assert.Equal(120, PlayerPrefs.GetInt("combo_score"));
        Assert.NotSame(collider, main.rotator.GetComponent<PolygonCollider2D>());

        collider = main.rotator.GetComponent<PolygonCollider2D>();
        // Staying at 120 for another 0.2 s must not swap the collider again.
        run(0.2);
        Assert.Same(collider, main.rotator.GetComponent<PolygonCollider2D>());
    }
}
