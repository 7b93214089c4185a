// The start. Unity's scenes are not in the project, so this program plays the engine's part: it boots, builds
// each scene's objects in code (Scenes.cs), plays the field with input and contacts, and prints what the
// screens' texts show. Give a nick as the first argument to send it with the rank.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Scenes;

static string Where(GameObject obj) => $"({obj.transform.position.x:0.00}, {obj.transform.position.y:0.00})";

Engine.Boot();
Console.WriteLine($"Boot: scene \"{SceneManager.GetActiveScene().name}\"");

Make("RetryButton", typeof(Retry)).On().Get<Retry>().restart();
var field = BuildField();
var playerObj = field.player.gameObject;
Console.WriteLine($"Retry: field, scene {SceneManager.GetActiveScene().buildIndex}");
void Show(string what) => Console.WriteLine($"{what,-30} {field.manager.score.text,-8} {field.manager.timer.text,-7} "
    + $"lives {field.manager.life.Count(l => l.gameObject.activeSelf)}  key {(field.manager.key.gameObject.activeSelf ? "shown" : "none")}  player {Where(playerObj)}");
void Press(string axis, float value, float seconds)
{
    Input.SetAxis(axis, value);
    Frames(seconds);
    Input.SetAxis(axis, 0);
    Frames(0.02f);
}

Press("Horizontal", 1, 0.2f);
Show("Walked right:");
Touch(field.circle, "OnTriggerEnter2D", playerObj);
Frames(0.5f);
Console.WriteLine($"The monster wakes and comes:  monster {Where(field.monster)}");
for (int shot = 1; shot <= 2; shot++)
{
    Press("Jump", 1, 0.02f);
    var bullet = Engine.Objects.Last(o => o.tag == "bullet" && o.activeSelf);
    Frames(0.1f);
    Console.WriteLine($"Shot {shot}: bullet at {Where(bullet)} hits");
    Touch(field.monster, "OnTriggerEnter2D", bullet);
    Frames(0.3f);
}
Show("Monster down:");
Press("Vertical", 1, 0.4f);
Touch(playerObj, "OnTriggerEnter2D", field.key);
Show("Key taken:");
Touch(field.door, "OnCollisionEnter2D", playerObj);
Frames(0.02f);
Console.WriteLine($"Door opened: {!Engine.Objects.Contains(field.door)}");
Touch(playerObj, "OnCollisionStay2D", field.gate);
Touch(field.goal, "OnCollisionEnter2D", playerObj);
Show("GATE and goal touched:");
Frames(0.3f);
Console.WriteLine($"Goal: scene {SceneManager.GetActiveScene().buildIndex}");

var (result, send) = BuildClear(args.FirstOrDefault() ?? "");
Console.WriteLine($"Result: {result.score.text} P, {result.time.text} Sec");
send.DB_SEND();
Frames(2.1f);
Console.WriteLine($"Rank sent: scene {SceneManager.GetActiveScene().buildIndex}");

Make("BackButton", typeof(Back)).On().Get<Back>().rank();
var rank = BuildRank();
Frames(0.02f);
Console.WriteLine($"Rank board, scene {SceneManager.GetActiveScene().buildIndex}:");
for (int i = 0; i < 6; i++)
    Console.WriteLine($"  {i + 1}. {rank.time[i].text}{rank.nick[i].text,-12} {rank.score[i].text}{rank.nick2[i].text}");
