/*
 * Checks the field's monsters and a breakable obstacle. Monster<T> builds a monster of any type
 * with its own circle. It then sends the player into that circle at once, so the monster starts
 * awake. Bullets are bare colliders touched onto the target, and kills are checked through removal
 * from Engine.Objects and through the score text.
 */
using System;
using UnityEngine;
using static Scenes;

public class MonsterTests : Host
{
    readonly Field map;
    public MonsterTests() => map = BuildField();

    /// <summary>
    /// A bullet with a collider and no script, so it never moves; the tests expect the target to
    /// remove it.
    /// </summary>
    GameObject Bullet() => Make("Bullet", "bullet", 0, 0, typeof(Collider2D)).On();

    // a monster of type T at (x, 0), with the circle of that index around it
    T Monster<T>(int index, float x) where T : MonoBehaviour
    {
        // The monster is made inactive so that its fields and its circle can be set before it
        // starts.
        var mob = Make(typeof(T).Name, "mob", x, 0, typeof(Rigidbody2D), typeof(Animator), typeof(SpriteRenderer), typeof(Collider2D), typeof(T));
        dynamic monster = mob.Get<T>();
        (monster.manager, monster.mob_hp, monster.Speed) = (map.manager, 2, 2f);
        var circle = Make("Circle", "Untagged", x, 0, typeof(Collider2D), typeof(Circle)).On().Get<Circle>();
        (circle.mob_circle, circle.index) = (mob, index);
        mob.On();
        Touch(circle.gameObject, "OnTriggerEnter2D", map.player.gameObject);
        return mob.Get<T>();
    }

    [Fact]
    public void Monster_woken_by_its_circle_walks_toward_the_player_and_turns_at_a_wall()
    {
        // The monster stays at x 6 until its circle is entered. At Speed 2 it then covers about 1
        // in 0.5 s toward the player, to x 5.
        Frames(0.5f);
        Assert.Equal(6f, map.monster.transform.position.x);
        Touch(map.circle, "OnTriggerEnter2D", map.player.gameObject);
        Frames(0.5f);
        Assert.Equal(5f, map.monster.transform.position.x, 1);
        // With the player beyond the wall at x 9, the monster is expected to stop between 7 and 8
        // and move up past y 1 instead.
        map.player.transform.position = new Vector3(14, 0, 0);
        Frames(4f);
        Assert.InRange(map.monster.transform.position.x, 7f, 8f);
        Assert.True(map.monster.transform.position.y > 1);
    }

    [Fact]
    public void Bullets_kill_monsters_for_their_points()
    {
        var mob = map.monster;
        // The first bullet takes hp from 2 to 1 and flashes the sprite black for under 0.12 s; the
        // second one kills.
        Touch(mob, "OnTriggerEnter2D", Bullet());
        Assert.Equal(new Color(0, 0, 0), mob.Get<SpriteRenderer>().color);
        Frames(0.12f);
        Assert.Equal(new Color(1, 1, 1), mob.Get<SpriteRenderer>().color);
        Assert.Empty(Tagged("bullet"));
        Touch(mob, "OnTriggerEnter2D", Bullet());
        Frames(0.02f);
        Assert.False(Alive(mob));

        // In easy mode a single bullet kills a Monster2 with hp 2, and it leaves one mucus that
        // turns inactive within 5.02 s.
        map.manager.easy_mode = 1;
        var slime = Monster<Monster2>(1, -6);
        slime.mucusPrefap = Make("Mucus", "Boss_attack2", 0, 0, typeof(Collider2D), typeof(Mucus));
        Touch(slime.gameObject, "OnTriggerEnter2D", Bullet());
        Frames(0.02f);
        Assert.False(Alive(slime.gameObject));
        var mucus = Tagged("Boss_attack2");
        Assert.Single(mucus);
        Frames(5.02f);
        Assert.False(mucus[0].activeSelf);

        var dasher = Monster<Monster3>(2, -12);
        Touch(dasher.gameObject, "OnTriggerEnter2D", Bullet());
        Frames(0.02f);
        // 375 P is the sum of the three kills in this test.
        Assert.Equal("375 P", map.manager.score.text);
    }

    [Fact]
    public void Monster3_dashes_every_three_seconds()
    {
        // The dasher should start above its walking pace of 2, be back at 2 by 1.2 s and be faster
        // again by 3.2 s.
        var dasher = Monster<Monster3>(2, -20);
        float Pace() => Math.Abs(dasher.GetComponent<Rigidbody2D>().velocity.x);
        Frames(0.2f);
        Assert.True(Pace() > 2f);
        Frames(1f);
        Assert.Equal(2f, Pace());
        Frames(2f);
        Assert.True(Pace() > 2f);
    }

    [Fact]
    public void Obstacle_flashes_and_breaks_under_bullets()
    {
        var wall = Make("Obstacle", "Untagged", 0, 0, typeof(SpriteRenderer), typeof(Collider2D), typeof(obstacle));
        // ob_hp is set while the obstacle is still inactive; each hit takes one, flashes black,
        // and the last hit removes it.
        wall.Get<obstacle>().ob_hp = 2;
        wall.On();
        Touch(wall, "OnTriggerEnter2D", Bullet());
        Assert.Equal((1, new Color(0, 0, 0)), (wall.Get<obstacle>().ob_hp, wall.Get<SpriteRenderer>().color));
        Frames(0.12f);
        Assert.Equal(new Color(1, 1, 1), wall.Get<SpriteRenderer>().color);
        Assert.True(Alive(wall));
        Touch(wall, "OnTriggerEnter2D", Bullet());
        Frames(0.02f);
        Assert.False(Alive(wall));
        Assert.Empty(Tagged("bullet"));
    }
}
