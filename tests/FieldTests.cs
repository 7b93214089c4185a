/*
 * Checks the player and the GameManager on a field rebuilt for each test: walking, shooting, the
 * HUD, key and door, hearts and damage, game over, slime, the gate's save and the goal, and the
 * easter egg. Input stays held across Press calls, so each press carries on from the last one.
 * Contacts are sent with Touch, and time moves in 0.02 s frames, which the expected positions and
 * timings count in.
 */
using System.Linq;
using UnityEngine;
using static Scenes;

public class FieldTests : Host
{
    readonly Field map;
    public FieldTests() => map = BuildField();
    GameObject Player => map.player.gameObject;
    Vector3 At => Player.transform.position;

    void AssertAt(float x, float y)
    {
        Assert.Equal(x, At.x, 3);
        Assert.Equal(y, At.y, 3);
    }

    /// <summary>
    /// Unlike Program's Press, this leaves the axis held, so the next Press starts with it still
    /// set.
    /// </summary>
    void Press(string axis, float value, float seconds)
    {
        Input.SetAxis(axis, value);
        Frames(seconds);
    }

    int Lives => map.manager.life.Count(l => l.gameObject.activeSelf);

    [Fact]
    public void Player_moves_along_the_axis_pressed_last()
    {
        // At Speed 10 a frame moves 0.2, yet 0.5 s (25 frames) gives 4.8: the first frame after a
        // press does not move the player.
        Press("Horizontal", 1, 0.5f);
        AssertAt(4.8f, 0f);
        Assert.Equal(1, Player.Get<Animator>().GetInteger("hAxisRaw"));
        // With Horizontal still held, the first frame of Vertical −1 still moves x to 5.0, and 9
        // frames down give y −1.8. Releasing Vertical likewise takes y one frame further to −2
        // while 9 frames take x to 6.8.
        Press("Vertical", -1, 0.2f);
        AssertAt(5f, -1.8f);
        Press("Vertical", 0, 0.2f);
        AssertAt(6.8f, -2f);
        Press("Horizontal", 0, 0.02f);
        map.player.UP_btn();
        Frames(0.2f);
        Assert.Equal(0f, At.y, 3);
        // The x of 7 comes from the one frame that still moves right after Horizontal is released
        // (6.8 + 0.2).
        map.player.V_rollback_btn();
        Frames(0.2f);
        AssertAt(7f, 0f);
    }

    [Fact]
    public void Jump_fires_one_bullet_toward_the_facing_then_cools_down()
    {
        // Facing left, one press spawns a bullet at the player's position with a leftward velocity
        // and plays the shot sound.
        Press("Horizontal", -1, 0.4f);
        Press("Jump", 1, 0.02f);
        var bullet = Tagged("bullet").Single();
        Assert.Equal((At.x, At.y), (bullet.transform.position.x, bullet.transform.position.y));
        Assert.True(bullet.Get<Rigidbody2D>().velocity.x < 0);
        Assert.True(Player.Get<AudioSource>().isPlaying);
        // Release and press again only 0.04 s later, inside the 0.3 s delay_max set by BuildField,
        // so no second bullet appears; the first one is gone within 0.7 s.
        Press("Jump", 0, 0.02f);
        Press("Jump", 1, 0.02f);
        Assert.Single(Tagged("bullet"));
        Frames(0.7f);
        Assert.False(Alive(bullet));
    }

    [Fact]
    public void HUD_follows_score_and_time()
    {
        // After 1.5 s the timer reads "1 Sec", so the seconds are shown as whole numbers rounded
        // down.
        map.manager.Score_Add(250);
        Frames(1.5f);
        Assert.Equal(("250 P", "1 Sec"), (map.manager.score.text, map.manager.timer.text));
    }

    [Fact]
    public void Key_opens_the_door_and_hearts_refill_lives_up_to_five()
    {
        // Without the key the door stays; once the key is taken, the icon shows, isEat is set and
        // the door goes.
        Touch(map.door, "OnCollisionEnter2D", Player);
        Frames(0.02f);
        Assert.True(Alive(map.door));
        Touch(Player, "OnTriggerEnter2D", map.key);
        Frames(0.02f);
        Assert.False(Alive(map.key));
        Assert.True(map.manager.key.gameObject.activeSelf && map.manager.isEat);
        Touch(map.door, "OnCollisionEnter2D", Player);
        Frames(0.02f);
        Assert.False(Alive(map.door));

        // A heart at full lives keeps 5, and after one Damage a second heart brings the count back
        // to 5; both hearts are removed.
        var heart = Make("Heart", "hp", 0, 0, typeof(Collider2D)).On();
        Touch(Player, "OnTriggerEnter2D", heart);
        Assert.Equal((5, 5), (map.manager.player_life, Lives));
        map.manager.Damage();
        Touch(Player, "OnTriggerEnter2D", Make("Heart", "hp", 0, 0, typeof(Collider2D)).On());
        Frames(0.02f);
        Assert.Equal((5, 5), (map.manager.player_life, Lives));
        Assert.Empty(Tagged("hp"));
    }

    [Fact]
    public void Damage_costs_a_life_then_grants_grace()
    {
        var mob = Make("Mob", "mob", 0, 0, typeof(Collider2D)).On();
        // 80 frames of contact with a mob (1.6 s) cost one life only. The next hit lands 0.2 s
        // later, so the grace lasts somewhere between 1.58 and 1.8 s.
        for (int i = 0; i < 80; i++)
        {
            Touch(Player, "OnCollisionStay2D", mob);
            Frames(0.02f);
        }
        Assert.Equal(4, Lives);
        Frames(0.2f);
        Touch(Player, "OnCollisionStay2D", Make("Boss", "BOSS", 0, 0, typeof(Collider2D)).On());
        Assert.Equal(3, Lives);
        Frames(1.8f);
        var shot = Make("Shot", "Boss_attack1", 0, 0, typeof(Collider2D)).On();
        // A boss shot costs a life through the trigger message, and the shot itself is removed.
        Touch(Player, "OnTriggerEnter2D", shot);
        Frames(0.02f);
        Assert.Equal(2, Lives);
        Assert.False(Alive(shot));
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 6)]
    public void The_last_life_lost_ends_the_game(int easyMode, int scene)
    {
        // Losing the last life loads scene 1 on the normal field and scene 6 in easy mode.
        map.manager.easy_mode = easyMode;
        map.manager.player_life = 1;
        map.manager.Damage();
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void Slime_slows_the_player_while_inside()
    {
        // Inside slime the speed is expected to drop to 3 and to come back to the 10 that
        // BuildField set when the player leaves.
        var slime = Make("Slime", "Boss_attack2", 0, 0, typeof(Collider2D)).On();
        Touch(Player, "OnTriggerEnter2D", slime);
        Assert.Equal(3f, map.player.Speed);
        Touch(Player, "OnTriggerExit2D", slime);
        Assert.Equal(10f, map.player.Speed);
    }

    [Theory]
    [InlineData(0, 3)]
    [InlineData(1, 7)]
    public void Gate_saves_and_the_goal_clears_the_field(int easyMode, int scene)
    {
        map.manager.easy_mode = easyMode;
        // After 700 points and 2.1 s the gate stores Score 700 and Time 2. The goal then loads
        // scene 3 (7 in easy mode) somewhere between 0.2 and 0.3 s later.
        map.manager.Score_Add(700);
        Frames(2.1f);
        Touch(Player, "OnCollisionStay2D", map.gate);
        Assert.Equal((700, 2), (PlayerPrefs.GetInt("Score"), PlayerPrefs.GetInt("Time")));
        Touch(map.goal, "OnCollisionEnter2D", Player);
        Frames(0.2f);
        Assert.NotEqual(scene, Scene);
        Frames(0.1f);
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void Easter_egg_shows_its_message_to_the_player()
    {
        // The message starts inactive, as Make leaves it, and should turn on only when the player
        // collides, not the monster.
        var egg = Make("Egg", typeof(Collider2D), typeof(Easter_Egg)).On().Get<Easter_Egg>();
        egg.Message = Make("Message");
        Touch(egg.gameObject, "OnCollisionEnter2D", map.monster);
        Assert.False(egg.Message.activeSelf);
        Touch(egg.gameObject, "OnCollisionEnter2D", Player);
        Assert.True(egg.Message.activeSelf);
    }
}
