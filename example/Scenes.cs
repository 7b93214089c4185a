// The host's part of Unity's scenes, which are not in the project: each scene's objects built in code, with
// their components and Inspector fields, as the scene file would hold them; and the contacts that physics finds.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // the ranking database on this machine (db/schema.sql)
    public const string Id = "shooter", Pwd = "shooter_pw", DbIp = "127.0.0.1", DbName = "shooter", TbName = "ranking";

    // an object as a scene file lists it, still inactive so that its fields can be set before Awake
    public static GameObject Make(string name, string tag, float x, float y, params Type[] components)
    {
        var obj = new GameObject(name) { tag = tag };
        obj.SetActive(false);
        obj.transform.position = new Vector3(x, y, 0);
        foreach (var type in components)
            typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(obj, null);
        return obj;
    }

    public static GameObject Make(string name, params Type[] components) => Make(name, "Untagged", 0, 0, components);

    public static T Get<T>(this GameObject obj) => obj.GetComponent<T>();

    public static GameObject On(this GameObject obj)
    {
        obj.SetActive(true);
        return obj;
    }

    // a contact that physics found: OnTrigger* get the other's collider, OnCollision* a Collision2D
    public static void Touch(GameObject target, string message, GameObject other) =>
        target.SendMessage(message, message.StartsWith("OnTrigger") ? other.Get<Collider2D>() : new Collision2D(other));

    public static void Frames(float seconds, float dt = 0.02f)
    {
        for (float t = 0; t < seconds - dt / 2; t += dt) Engine.Step(dt);
    }

    public class Field
    {
        public GameManager manager;
        public player player;
        public GameObject key, door, monster, circle, wall, gate, goal;
    }

    // a field: the GameManager with its HUD, the player, a key, the door, a monster in its circle, a wall, the GATE and the goal
    public static Field BuildField(int easyMode = 0)
    {
        var field = new Field();
        var bullet = Make("Bullet", "bullet", 0, 0, typeof(Rigidbody2D), typeof(Collider2D), typeof(bullet));
        var managerObj = Make("GameManager", typeof(AudioSource), typeof(GameManager));
        var playerObj = Make("Player", "Player", 0, 0, typeof(Rigidbody2D), typeof(Animator), typeof(AudioSource), typeof(Collider2D), typeof(player));
        field.manager = managerObj.Get<GameManager>();
        field.manager.player = playerObj;
        field.manager.easy_mode = easyMode;
        field.manager.score = Make("Score", typeof(Text)).On().Get<Text>();
        field.manager.timer = Make("Timer", typeof(Text)).On().Get<Text>();
        field.manager.key = Make("KeyIcon", typeof(Image)).Get<Image>();
        field.manager.life = new Image[5];
        for (int i = 0; i < 5; i++) field.manager.life[i] = Make("Life" + i, typeof(Image)).On().Get<Image>();
        field.manager.boss_mucus = new GameObject[0];
        field.manager.field_BGM = new AudioClip { name = "field" };
        field.manager.boss_BGM = new AudioClip { name = "boss" };
        field.player = playerObj.Get<player>();
        field.player.manager = field.manager;
        field.player.Speed = 10f;
        field.player.bulletPrefap = bullet;
        field.player.shot = new AudioClip { name = "shot" };
        field.player.delay_max = 0.3f;
        field.key = Make("Key", "key", 0, 4, typeof(Collider2D)).On();
        field.door = Make("Door", "Untagged", 0, 8, typeof(Collider2D), typeof(Door)).On();
        field.door.Get<Door>().manager = field.manager;
        field.monster = Make("Monster", "mob", 6, 0, typeof(Rigidbody2D), typeof(Animator), typeof(SpriteRenderer), typeof(Collider2D), typeof(Monster));
        var monster = field.monster.Get<Monster>();
        monster.manager = field.manager;
        monster.mob_hp = 2;
        monster.Speed = 2f;
        field.circle = Make("Circle", "Untagged", 6, 0, typeof(Collider2D), typeof(Circle));
        field.circle.Get<Collider2D>().size = new Vector2(8, 8);
        field.circle.Get<Circle>().mob_circle = field.monster;
        field.wall = Make("Wall", "Untagged", 9, 0, typeof(Collider2D)).On();
        field.wall.layer = LayerMask.NameToLayer("wall");
        field.gate = Make("Gate", "GATE", 0, 12, typeof(Collider2D)).On();
        field.goal = Make("Goal", "Untagged", 0, 13, typeof(Collider2D), typeof(Goal));
        field.goal.Get<Goal>().manager = field.manager;
        foreach (var obj in new[] { managerObj, playerObj, field.monster, field.circle, field.goal }) obj.On();
        return field;
    }

    // the clear screen: the result, and the rank submit with its nick field
    public static (DataLoad load, DataSave save) BuildClear(string nick)
    {
        var load = Make("Result", typeof(DataLoad)).Get<DataLoad>();
        load.score = Make("ResultScore", typeof(Text)).On().Get<Text>();
        load.time = Make("ResultTime", typeof(Text)).On().Get<Text>();
        load.gameObject.On();
        var save = Make("Send", typeof(DataSave)).Get<DataSave>();
        save.userNick = Make("Nick", typeof(Text)).On().Get<Text>();
        save.userNick.text = nick;
        save.ServerUI = Make("ServerUI").On();
        (save.id, save.pwd, save.dbip, save.dbname, save.tbname) = (Id, Pwd, DbIp, DbName, TbName);
        save.gameObject.On();
        return (load, save);
    }

    // the rank board: six lines of fastest times and six of highest scores, each with its nick
    public static RankLoad BuildRank()
    {
        var rank = Make("Rank", typeof(RankLoad)).Get<RankLoad>();
        (rank.id, rank.pwd, rank.dbip, rank.dbname, rank.tbname) = (Id, Pwd, DbIp, DbName, TbName);
        Text[] Texts(string name)
        {
            var texts = new Text[6];
            for (int i = 0; i < 6; i++) texts[i] = Make(name + i, typeof(Text)).On().Get<Text>();
            return texts;
        }
        (rank.time, rank.nick, rank.score, rank.nick2) = (Texts("Time"), Texts("Nick"), Texts("Score"), Texts("Nick2"));
        rank.gameObject.On();
        return rank;
    }
}
