/*
 * Opens a round in each mode and checks its starting health, the bar sprite (health / 5), the
 * range of characters drawn, and that the first enemy, spawned near 2 s, moves toward the origin
 * over the next 0.9 s.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static test_scene;

public class start_tests
{
    [Theory]
    [InlineData("arcade", 40f, "health_8", 1)]
    [InlineData("survival", 100f, "health_20", 6)]
    public void a_round_starts_in_each_mode_and_enemies_close_in(string mode, float health, string bar, int first_character)
    {
        open(mode);
        eater_start.run(2.1);
        var enemy = GameObject.Find("enemy_1");
        float spawned = distance(enemy);
        eater_start.run(0.9);

        Assert.Equal(health, eater.healthCounter);
        Assert.Equal(bar, sprite(eater.health_parent));
        Assert.Contains(sprite(eater.eater_sprite), Enumerable.Range(first_character, 5).Select(i => "char_" + i));
        Assert.True(distance(enemy) < spawned);
    }
}
