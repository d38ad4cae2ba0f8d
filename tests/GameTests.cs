/*
 * Plays the Game scene through the example's command lines and checks tower and item pooling and
 * falling, arrow and ball fire, timed special towers and lasers, the Destroyer, bombs, freezes and
 * pause. Each test starts from the empty saved game and reset flags set up by SceneTest, writes
 * any saved counts before loading, then reads positions by tag and counts lines printed for
 * sounds, animations and exceptions. Timings are checked by waiting to one 0.02 s step before the
 * expected moment, asserting nothing has happened yet, and then taking that last step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
    /// <summary>
    /// towerL is the left tower's tag and tower the right one's, as their start positions at x -4
    /// and 4 in the first test show.
    /// </summary>
    static readonly string[] Towers = { "towerL", "tower" };
    static readonly string[] Items = { "coin", "spike" };
    /// <summary>
    /// Expected velocity per arrow tag, in units per second: the left tower's arrows go towards
    /// positive x, the right tower's the other way, and the diagonal ones also rise or fall 3 per
    /// second.
    /// </summary>
    static readonly Dictionary<string, Vector2> ArrowVelocity = new Dictionary<string, Vector2>
    {
        ["arrowLeft"] = new Vector2(4, 0), ["arrowLeftUp"] = new Vector2(5, 3), ["arrowLeftDown"] = new Vector2(5, -3),
        ["arrow"] = new Vector2(-4, 0), ["arrowUp"] = new Vector2(-5, 3), ["arrowDown"] = new Vector2(-5, -3),
    };

    /// <summary>
    /// Single throws unless exactly one active object has the tag, so each call also checks that
    /// count.
    /// </summary>
    static Vector3 At(string tag) => Tagged(tag).Single().transform.position;

    /// <summary>
    /// Compares to three decimal places, since positions build up from many float steps of 0.02 s.
    /// </summary>
    static void AssertAt(float x, float y, Vector3 position)
    {
        Assert.Equal(x, position.x, 3);
        Assert.Equal(y, position.y, 3);
    }

    [Fact]
    public void TowerPooler_pools_spawns_by_difficulty_and_moves_towers_down_and_items_by_velocity()
    {
        Run("load Game");
        // Six left towers are made up front as the pool, so clones exist before any of them is
        // shown.
        Assert.Equal(6, Engine.Objects.Count(o => o.name == "leftTower(Clone)"));
        AssertAt(-4, 18, At("towerL"));
        AssertAt(4, 12, At("tower"));
        Assert.Equal(4, Tagged(Items).Length);
        var item = Tagged(Items)[0];
        var itemStart = item.transform.position;

        // After 1 s a tower has dropped 2 units and an item 2.5, so towers fall at 2 per second
        // and items at 2.5.
        Run("wait 1");
        AssertAt(-4, 16, At("towerL"));
        AssertAt(itemStart.x, itemStart.y - 2.5f, item.transform.position);
        Assert.Equal(new Vector2(0, -2.5f), item.GetComponent<Rigidbody2D>().velocity);

        // Counts what the single step reaching each wave adds: from 1 s, 8.98 plus 0.02 lands on
        // 10 s, then 9.98 plus 0.02 on 20 s, then again on 30 s.
        var spawned = new List<(int, int)>();
        foreach (var before in new[] { "wait 8.98", "wait 9.98", "wait 9.98" })
        {
            Run(before);
            int towers = Tagged(Towers).Length, items = Tagged(Items).Length;
            Run("wait 0.02");
            spawned.Add((Tagged(Towers).Length - towers, Tagged(Items).Length - items));
        }
        Assert.Equal((2, 4), spawned[0]); // 10 s: easy
        Assert.Equal((3, 5), spawned[1]); // 20 s: medium
        Assert.Equal(6, spawned[2].Item2); // 30 s: hard
        // The hard wave brings a tower count that varies between two and three.
        Assert.InRange(spawned[2].Item1, 2, 3);
    }

    [Fact]
    public void Towers_shoot_two_pooled_arrows_every_two_and_a_half_seconds_with_a_sound()
    {
        Run("load Game", "wait 1.98");
        Assert.Empty(Tagged(ArrowVelocity.Keys.ToArray()));

        Run("wait 0.02");
        // Both towers fire at 2 s from where they stand then: the left one from y 18 minus 2 × 2 =
        // 14, the right one from 12 minus 4 = 8, each with one straight and one diagonal arrow.
        AssertAt(-4, 14, At("arrowLeft"));
        AssertAt(-4, 14, Tagged("arrowLeftUp", "arrowLeftDown").Single().transform.position);
        AssertAt(4, 8, At("arrow"));
        AssertAt(4, 8, Tagged("arrowUp", "arrowDown").Single().transform.position);
        Assert.Equal(2, Printed(@"\[sound\] towerFire"));

        // Nothing more at 4.48 s and the second volley at 4.5 s gives a period of 2.5 s.
        Run("wait 2.48");
        Assert.Equal(2, Printed(@"\[sound\] towerFire"));
        Run("wait 0.02");
        Assert.Equal(4, Printed(@"\[sound\] towerFire"));
        Assert.Equal(4, Tagged(ArrowVelocity.Keys.ToArray()).Length);

        for (int more = 0; more < 13; more++) // more towers than the twelve pooled arrows of a kind: each still shoots
        {
            new GameObject("towerL") { tag = "towerL" };
            new GameObject("tower") { tag = "tower" };
        }
        Run("wait 2.5");
        // At 7 s the two first towers and 26 added ones fire, 28 sounds, even though each kind has
        // only twelve pooled arrows.
        Assert.Equal(4 + 28, Printed(@"\[sound\] towerFire"));
        Assert.Equal(0, Printed(@"\[exception\]"));
    }

    [Fact]
    public void Arrows_fly_straight_up_or_down()
    {
        var seen = new HashSet<string>();
        Run("load Game", "wait 2");
        // Each round snapshots the arrows just after a volley, waits 0.5 s to see each move half
        // its velocity, then waits 2 s to the next volley; it stops once all six tags have flown,
        // or after 20 volleys, since which diagonal a tower picks varies.
        for (int shot = 0; shot < 20 && seen.Count < ArrowVelocity.Count; shot++, Run("wait 2"))
        {
            var arrows = Tagged(ArrowVelocity.Keys.ToArray()).ToDictionary(a => a, a => a.transform.position);
            Run("wait 0.5");
            foreach (var (arrow, start) in arrows)
            {
                var velocity = ArrowVelocity[arrow.tag];
                AssertAt(start.x + velocity.x / 2, start.y + velocity.y / 2, arrow.transform.position);
                seen.Add(arrow.tag);
            }
        }
        Assert.Equal(ArrowVelocity.Count, seen.Count);
    }

    [Fact]
    public void Special_towers_shoot_a_ball_each_way_and_the_balls_fall_at_one_of_two_angles()
    {
        foreach (var (bought, tower, shot, balls, sound) in new[]
        {
            (new[] { "pTowers", "boolPTowers" }, "pTower", "wait 0.8", new[] { "poisonLeft", "poison" }, "poison"), // shots at 2 + 2.4 k s
            (new[] { "fTowers", "boolFTowers" }, "fTower", "wait 1.4", new[] { "iceLeft", "ice" }, "shootIce"), // shots at 2 + 2.1 k s
        })
        {
            Save(0, "pTowers", "fTowers", "boolPTowers", "boolFTowers");
            Save(1, bought);
            Run("load Game", "wait 30"); // the hard spawns bring two of them
            var towers = Tagged(tower).Select(t => t.transform.position.x).OrderBy(x => x).ToList();
            Assert.Equal(2, towers.Count());
            int sounds = Printed($@"\[sound\] {sound}\b");

            // From 30 s, a poison volley falls at 2 + 2.4 × 12 = 30.8 s and an ice volley at 2 +
            // 2.1 × 14 = 31.4 s, which these waits reach.
            Run(shot);
            foreach (var side in balls)
                Assert.Equal(towers, Tagged(side).Select(b => b.transform.position.x).OrderBy(x => x));
            Assert.Equal(sounds + 2, Printed($@"\[sound\] {sound}\b"));

            for (int frame = 0; frame < 20; frame++)
            {
                var starts = Tagged(balls).ToDictionary(b => b, b => b.transform.position);
                Run("wait 0.02");
                foreach (var (ball, start) in starts)
                {
                    // Each step of 0.02 s a ball moves 0.04 sideways, 2 per second, the first tag
                    // of the pair towards negative x, and drops 0.12 or 0.14, that is 6 or 7 per
                    // second.
                    Assert.Equal(start.x + (ball.tag == balls[0] ? -0.04f : 0.04f), ball.transform.position.x, 4);
                    Assert.Contains(Math.Round(start.y - ball.transform.position.y, 4), new[] { 0.12, 0.14 });
                }
            }

            new GameObject("third") { tag = tower }; // more towers than the two pooled balls a side
            // The next volley, with three towers and two pooled balls a side, must print no
            // exception.
            Run("wait 2.4");
            Assert.Equal(0, Printed(@"\[exception\]"));
        }
    }

    [Fact]
    public void DeactivateSpecials_takes_special_towers_away_at_20_s_then_every_10_s()
    {
        Run("load Game", "wait 15");
        foreach (var next in new[] { "wait 4.98", "wait 9.98" })
        {
            // New specials are made each round because the previous ones were deactivated; they
            // stay active to 19.98 s and 29.98 s and go at 20 s and 30 s.
            var specials = new[] { new GameObject("freezing") { tag = "fTower" }, new GameObject("poison") { tag = "pTower" } };
            Run(next);
            Assert.All(specials, s => Assert.True(s.activeInHierarchy));
            Run("wait 0.02");
            Assert.All(specials, s => Assert.False(s.activeInHierarchy));
        }
    }

    [Fact]
    public void Lasers_fire_from_14_s_with_two_marks_that_a_laser_destroys()
    {
        Save(1, "lasers", "boolLasers");
        Run("load Game", "wait 13.98");
        Assert.Equal(0, Printed(@"\[sound\] laser"));

        Run("wait 0.02");
        // At 14 s the laser brings two marks at y 3, one sound, and a trigger on one of lasers 1
        // and 2 and one of lasers 3 to 5, each named like its object through the back reference.
        var marks = Engine.Objects.Where(o => o.name == "mark(Clone)").ToList();
        Assert.Equal(2, marks.Count);
        Assert.All(marks, m => Assert.Equal(3, m.transform.position.y));
        Assert.Equal(1, Printed(@"\[sound\] laser"));
        Assert.Equal(1, Printed(@"\[animation\] laser([12]): laser\1"));
        Assert.Equal(1, Printed(@"\[animation\] laser([345]): laser\1"));

        Run("wait 0.02");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "mark(Clone)");
    }

    [Fact]
    public void Destroyer_deactivates_all_that_enters_it_but_lasers()
    {
        // At 9.9 s, falling 2 per second, the right tower from y 12 is near -7.8 and gone, while
        // the left one from 18 is near -1.8 and still active.
        Run("load Game", "wait 9.9");
        Assert.Empty(Tagged("tower", "coin", "spike")); // spawned at 0 s, now below the screen
        Assert.Single(Tagged("towerL"));
        Assert.Equal(5, Tagged("laser").Length); // they stand across the lower Destroyer
    }

    [Fact]
    public void Bomb_clears_coins_spikes_and_towers_and_spends_a_bomb()
    {
        Save(2, "bombs");
        Run("load Game", "wait 1", "click bomb.bombPress", "click bomb.bombPress"); // the second: bombB is hidden
        Assert.Empty(Tagged("coin", "spike", "tower", "towerL"));
        // One boom only: the second click found its button hidden and did nothing.
        Assert.Equal(1, Printed(@"\[animation\] BombAnim: boom"));
        Assert.Equal(1, Saved("bombs"));
        Assert.False(Shown("bombB"));
    }

    [Fact]
    public void Freeze_stops_all_firing_for_5_s_and_spends_a_freeze()
    {
        Save(1, "freezes");
        // The freeze, pressed at 0 s, covers the volleys at 2 s and 4.5 s; the next check at 7 s
        // sees firing back on.
        Run("load Game", "click freezes.freezesPress", "wait 4.9");
        Assert.False(TowerLeftFire.attacking || TowerRightFire.attacking || SpecialFireIce.attacking || SpecialFirePoison.attacking || LaserNNetz.attacking);
        Assert.Equal(0, Printed(@"\[sound\] towerFire")); // no shot at 2 s or 4.5 s
        Assert.Equal(0, Saved("freezes"));
        Assert.False(Shown("freezesB"));

        Run("wait 2.1");
        Assert.True(TowerLeftFire.attacking && TowerRightFire.attacking && SpecialFireIce.attacking && SpecialFirePoison.attacking && LaserNNetz.attacking);
        Assert.Equal(2, Printed(@"\[sound\] towerFire")); // the shot at 7 s
    }

    [Fact]
    public void Without_bombs_or_freezes_their_buttons_do_nothing()
    {
        Run("load Game", "wait 1", "click bomb.bombPress", "click freezes.freezesPress");
        Assert.Equal(2, Tagged(Towers).Length);
        Assert.Equal(0, Printed("boom"));
        Assert.True(TowerLeftFire.attacking);
        // With no saved bombs or freezes both buttons stay shown, though their clicks change
        // nothing.
        Assert.True(Shown("bombB") && Shown("freezesB"));
    }

    [Fact]
    public void Pause_stops_everything_and_resume_restarts_it_at_0_8()
    {
        Run("load Game", "click PR.pause");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Shown("Pause"));
        Assert.True(Shown("Resume"));
        var tower = At("towerL");
        var item = Tagged(Items)[0];
        var itemStart = item.transform.position;

        Run("wait 5");
        Assert.Equal(tower, At("towerL"));
        Assert.Equal(itemStart, item.transform.position);
        Assert.Equal(0, Printed("towerFire"));

        Run("click PR.resume", "wait 1");
        Assert.Equal(0.8f, Time.timeScale);
        Assert.True(Shown("Pause"));
        Assert.False(Shown("Resume"));
        // The expected drop counts 51 steps of 0.02 s scaled by 0.8, at 2 units per second: 51 ×
        // 0.016 × 2 = 1.632.
        AssertAt(-4, tower.y - 51 * 0.02f * 0.8f * 2, At("towerL"));
    }

    [Fact]
    public void Special_towers_and_lasers_come_only_when_bought_and_switched_on()
    {
        // Being bought alone or switched on alone is each tried, and over 30 s neither brings
        // special towers or a laser.
        foreach (var onlyThese in new[] { new[] { "pTowers", "fTowers", "lasers" }, new[] { "boolPTowers", "boolFTowers", "boolLasers" } })
        {
            Save(0, "pTowers", "fTowers", "lasers", "boolPTowers", "boolFTowers", "boolLasers");
            Save(1, onlyThese);
            Run("load Game", "wait 30");
            Assert.Empty(Tagged("pTower", "fTower"));
            Assert.Equal(0, Printed(@"\[sound\] laser"));
        }

        Save(1, "pTowers", "fTowers", "boolPTowers", "boolFTowers");
        Run("load Game", "wait 29.98");
        // With both specials bought and on, each hard wave from 30 s on has exactly one of each
        // active and adds six items.
        for (int wave = 0; wave < 10; wave++, Run("wait 9.98")) // hard waves, of two or three regular towers each
        {
            int items = Tagged(Items).Length;
            Run("wait 0.02");
            Assert.Single(Tagged("pTower"));
            Assert.Single(Tagged("fTower"));
            Assert.Equal(items + 6, Tagged(Items).Length);
        }
    }
}
