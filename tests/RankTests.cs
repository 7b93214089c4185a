/*
 * Runs the clear screen's result and rank submit and the rank board against a live MariaDB through
 * MySqlConnector. Each script is pointed at ranking_test, which the constructor creates with the
 * ranking table's layout and empties before every test. Sql returns the first three columns of
 * each row joined by spaces. Logged captures the console, where the stub's Debug.Log writes the
 * scripts' errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MySqlConnector;
using UnityEngine;
using static Scenes;

// Against the MariaDB that db/setup.sh starts, with the scripts' own settings (Scenes.Id and the rest), on a
// table of their own beside the ranking.
public class RankTests : Host
{
    const string Table = "ranking_test";

    public RankTests()
    {
        // CREATE TABLE … LIKE copies only columns and indexes, and DELETE clears earlier runs, so
        // each test sees only its own rows.
        Sql($"CREATE TABLE IF NOT EXISTS {Table} LIKE ranking");
        Sql($"DELETE FROM {Table}");
    }

    static DataSave Send(string nick)
    {
        var save = BuildClear(nick).save;
        // The table is switched after BuildClear and before DB_SEND, so nothing reaches the real
        // ranking.
        save.tbname = Table;
        return save;
    }

    static RankLoad Board()
    {
        var rank = BuildRank();
        rank.tbname = Table;
        return rank;
    }

    /// <summary>
    /// DELETE and INSERT also go through ExecuteReader and give no rows, so they return an empty
    /// list; a SELECT must yield at least three columns.
    /// </summary>
    static List<string> Sql(string sql)
    {
        using var con = new MySqlConnection($"Server={DbIp};User ID={Id};Password={Pwd};Database={DbName}");
        con.Open();
        using var reader = new MySqlCommand(sql, con).ExecuteReader();
        var rows = new List<string>();
        while (reader.Read()) rows.Add($"{reader[0]} {reader[1]} {reader[2]}");
        return rows;
    }

    /// <summary>
    /// Console.Out is put back in finally, so a throwing action still leaves the console restored.
    /// </summary>
    static string Logged(Action action)
    {
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        try { action(); } finally { Console.SetOut(console); }
        return log.ToString();
    }

    [Fact]
    public void Result_shows_the_saved_run_and_nothing_without_one()
    {
        // Without saved Score and Time the result text stays null.
        Assert.Null(BuildClear("").load.score.text);
        PlayerPrefs.SetInt("Score", 320);
        PlayerPrefs.SetInt("Time", 45);
        var result = BuildClear("").load;
        Assert.Equal(("320", "45"), (result.score.text, result.time.text));
    }

    [Fact]
    public void Rank_submit_stores_the_run_then_opens_the_menu()
    {
        PlayerPrefs.SetInt("Score", 500);
        PlayerPrefs.SetInt("Time", 30);
        // The apostrophe in the nick must be stored as it is. The scene stays at −1 (the test's
        // own) until between 1.9 and 2.1 s, then moves to 2, and an empty nick is stored as
        // Unnamed.
        Send("O'Neil").DB_SEND();
        Frames(1.9f);
        Assert.Equal(-1, Scene);
        Frames(0.2f);
        Assert.Equal(2, Scene);
        Send("").DB_SEND();
        Assert.Equal(new[] { "500 30 O'Neil", "500 30 Unnamed" }, Sql($"SELECT score, time, nick FROM {Table} ORDER BY id"));
    }

    [Fact]
    public void Rank_submit_to_a_refusing_database_hides_the_server_UI()
    {
        var save = Send("");
        save.pwd = "wrong";
        // A refused login is expected to log "Access denied" and hide the server UI.
        Assert.Contains("Access denied", Logged(save.DBcon));
        Assert.False(save.ServerUI.activeSelf);
    }

    [Fact]
    public void Rank_board_lists_fastest_times_and_highest_scores()
    {
        // Times come out ascending (40, 50, 70) and scores descending (300, 200, 100). Lines past
        // the data show only " Sec / " or " P / ", with a null nick.
        Sql($"INSERT INTO {Table} (score, time, nick) VALUES (100, 50, 'a'), (300, 70, 'b'), (200, 40, 'c')");
        var rank = Board();
        Frames(0.02f);
        Assert.Equal(new[] { "40 Sec / ", "50 Sec / ", "70 Sec / ", " Sec / " }, Array.ConvertAll(rank.time[..4], t => t.text));
        Assert.Equal(new[] { "c", "a", "b", null }, Array.ConvertAll(rank.nick[..4], t => t.text));
        Assert.Equal(new[] { "300 P / ", "200 P / ", "100 P / ", " P / " }, Array.ConvertAll(rank.score[..4], t => t.text));
        Assert.Equal(new[] { "b", "c", "a", null }, Array.ConvertAll(rank.nick2[..4], t => t.text));
        Assert.Null(rank.nick[5].text);
    }

    [Fact]
    public void Rank_board_logs_a_database_that_cannot_be_reached()
    {
        var rank = Board();
        rank.pwd = "wrong";
        // With a refused login the error is logged, and the first line still shows the empty " Sec
        // / ".
        Assert.Contains("Access denied", Logged(() => Frames(0.02f)));
        Assert.Equal(" Sec / ", rank.time[0].text);
    }
}
