/*
 * Drives the boss scripts through the host's scene builders. Each test gets a fresh field with 36
 * inactive mucus clouds, a Square that opens the boss room and a Black cover. Room<T> then adds a
 * boss of the chosen type, with its shot and mob prefabs and an HP gauge, and wires the Square to
 * it. The tests enter the room by touching the Square with the player, step frames, and time the
 * patterns by counting active tagged objects and named clones. AssertDeath ends a fight by
 * checking the gauge, the kill score, the field music and the room's objects gone.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Scenes;

public class BossTests : Host
{
    readonly Field map;
    readonly GameObject square, black;
    GameObject Player => map.player.gameObject;

    public BossTests()
    {
        map = BuildField();
        // The clouds stay inactive, as Make leaves them, and Tagged counts only active objects, so
        // Tagged("Boss_attack2") shows just the clouds that the boss switches on.
        map.manager.boss_mucus = Enumerable.Range(0, 36).Select(i => Make("Cloud", "Boss_attack2", 0, 0, typeof(Collider2D), typeof(BossMucus))).ToArray();
        square = Make("Square", typeof(Collider2D), typeof(Square)).On();
        // One Black object fills both Black_1 and Black_2, so a single activeSelf check covers
        // both.
        black = Make("Black").On();
    }

    // the boss room behind the Square, the boss still hidden
    dynamic Room<T>(int hp) where T : MonoBehaviour
    {
        var bossObj = Make("Boss", "BOSS", 0, 10, typeof(Rigidbody2D), typeof(Animator), typeof(SpriteRenderer), typeof(Collider2D), typeof(T));
        // dynamic lets one builder fill the same-named fields of Boss and Boss_Easy; a field that
        // either type lacks fails only at run time, with a binder exception.
        dynamic boss = bossObj.Get<T>();
        (boss.manager, boss.boss_hp, boss.Speed, boss.Square) = (map.manager, hp, 1f, square);
        boss.BossShotPrefap = Make("BossShot", "Boss_attack1", 0, 0, typeof(Rigidbody2D), typeof(Collider2D), typeof(boss_attack));
        // These prefabs stay inactive, and Clones finds what the boss spawns from them by the
        // prefab name plus "(Clone)".
        boss.MobPrefap = new[] { typeof(Monster), typeof(Monster2) }
            .Select(t => Make(t.Name, "mob", 0, 0, typeof(Rigidbody2D), typeof(Animator), typeof(SpriteRenderer), typeof(Collider2D), t)).ToArray();
        boss.HP_GAGE = Make("HP", typeof(Image)).Get<Image>();
        var room = square.Get<Square>();
        (room.manager, room.boss, room.HP, room.boss_wall) = (map.manager, bossObj, boss.HP_GAGE.gameObject, Make("BossWall"));
        (room.door_obj, room.Black_1, room.Black_2) = (map.door, black, black);
        return boss;
    }

    /// <summary>
    /// Steps 0.02 s frames until done holds or seconds run out, asserts done, and returns the time
    /// waited so that callers can check when it happened: a volley first seen after 350 frames
    /// returns about 7.0.
    /// </summary>
    static float Until(Func<bool> done, float seconds)
    {
        float waited = 0;
        for (; !done() && waited < seconds; waited += 0.02f) Frames(0.02f);
        Assert.True(done());
        return waited;
    }

    static int Clones(string name) => Engine.Objects.Count(o => o.name == name + "(Clone)");

    /// <summary>
    /// The bullet has a collider and no script, so it never moves and serves only as the other side
    /// of the trigger.
    /// </summary>
    void Shoot(GameObject boss) => Touch(boss, "OnTriggerEnter2D", Make("Bullet", "bullet", 0, 0, typeof(Collider2D)).On());

    /// <summary>
    /// Checks the gauge after one hit, then sets boss_hp to 1 so that the next hit kills; the 10000
    /// P check holds only while nothing else has scored in the test.
    /// </summary>
    void AssertDeath(dynamic boss, float gauge)
    {
        Shoot(boss.gameObject);
        Assert.Equal(gauge, boss.HP_GAGE.fillAmount, 3);
        boss.boss_hp = 1;
        Shoot(boss.gameObject);
        Frames(0.02f);
        Assert.False(Alive(boss.gameObject));
        Assert.Equal("10000 P", map.manager.score.text);
        Assert.Equal((map.manager.field_BGM, true), (map.manager.GetComponent<AudioSource>().clip, map.manager.GetComponent<AudioSource>().isPlaying));
        Assert.False(boss.HP_GAGE.gameObject.activeSelf || square.Get<Square>().boss_wall.activeSelf || Alive(square));
    }

    [Fact]
    public void Boss_fight_runs_its_patterns_until_the_boss_dies()
    {
        // With hp 50 the expected fill after one hit is 49 / 70 ≈ 0.700, so the gauge is expected
        // to divide by 70 rather than by the hp that Room sets; the Boss_Easy test divides by 30
        // instead.
        var boss = Room<Boss>(50);
        var bossCircle = Make("BossCircle", typeof(Collider2D), typeof(BossCircle)).On();
        bossCircle.Get<BossCircle>().boss_circle = boss.gameObject;
        // Entering the room should switch the music to the boss track, show the boss, gauge and
        // wall, and hide the door, the Black cover and the Square itself.
        Touch(square, "OnCollisionEnter2D", Player);
        Assert.Equal(map.manager.boss_BGM, map.manager.GetComponent<AudioSource>().clip);
        Assert.True(boss.gameObject.activeSelf && boss.HP_GAGE.gameObject.activeSelf && square.Get<Square>().boss_wall.activeSelf);
        Assert.False(map.door.activeSelf || black.activeSelf || square.activeSelf);

        // Waking through BossCircle is expected to send the boss down at Speed 1, then fire a
        // first volley of three shots between 6.5 and 9 s, gone 1.6 s later.
        Touch(bossCircle, "OnTriggerEnter2D", Player);
        Frames(0.4f);
        Assert.Equal(-1f, boss.GetComponent<Rigidbody2D>().velocity.y);
        Assert.InRange(Until(() => Tagged("Boss_attack1").Length > 0, 9f), 6.5f, 9f);
        Assert.Equal(3, Tagged("Boss_attack1").Length);
        Frames(1.6f);
        Assert.Empty(Tagged("Boss_attack1"));
        // At hp 50 the first summon, between 11 and 14 s, is a Monster that already has circle_hit
        // set, and no Monster2 appears.
        Assert.InRange(Until(() => Clones("Monster") > 0, 14f), 11f, 14f);
        Assert.True(Engine.Objects.Single(o => o.name == "Monster(Clone)").Get<Monster>().circle_hit);
        Assert.Equal(0, Clones("Monster2"));
        AssertDeath(boss, 49 / 70f);
    }

    [Fact]
    public void Weak_boss_poisons_and_summons_Monster2()
    {
        var boss = Room<Boss>(20);
        // circle_hit is set by hand in place of a BossCircle; at hp 20 the boss is expected to
        // summon Monster2 only and to switch on 1 to 3 clouds, all off again 13.1 s later.
        boss.circle_hit = true;
        Touch(square, "OnCollisionEnter2D", Player);
        Until(() => Clones("Monster2") > 0, 23f);
        Assert.Equal(0, Clones("Monster"));
        Until(() => Tagged("Boss_attack2").Length > 0, 7f);
        Assert.InRange(Tagged("Boss_attack2").Length, 1, 3);
        Frames(13.1f);
        Assert.Empty(Tagged("Boss_attack2"));
    }

    [Fact]
    public void Easy_boss_wakes_on_a_bullet_and_summons_Monster_only()
    {
        // In easy mode the door and the Black cover stay shown, and the boss summons nothing until
        // a bullet wakes it; a Monster then follows within 2.5 s.
        map.manager.easy_mode = 1;
        var boss = Room<Boss_Easy>(20);
        Touch(square, "OnCollisionEnter2D", Player);
        Assert.True(map.door.activeSelf && black.activeSelf);
        Frames(22f);
        Assert.Equal(0, Clones("Monster"));
        Shoot(boss.gameObject);
        Assert.Equal(19 / 30f, boss.HP_GAGE.fillAmount, 3);
        Until(() => Clones("Monster") > 0, 2.5f);
        Assert.Equal(0, Clones("Monster2"));
        AssertDeath(boss, 18 / 30f);
    }
}
