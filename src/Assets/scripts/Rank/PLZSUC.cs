/*
 * Reads and writes rows of one ranking table over a MySQL connection opened afresh for each call.
 * The Change methods store the server, login, database and table that each later call reads, so
 * they must run first. DB_Connecter returns every row as text, sorted, in a grid of at least six
 * rows, and DB_IN adds one row. Both catch any exception: the read returns it in the grid, and the
 * write only logs it.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using UnityEngine;

namespace Plz2
{
    // The ranking client: reads and writes the ranking table (id, score, time, nick) on a MySQL-type server.
    public class PLZSUC : MonoBehaviour
    {
        string sqlId;
        string sqlPw;
        string sqlIp;
        string sqlName;
        string sqlTable;

        public void ChangeSqlDBid(string id) { sqlId = id; }
        public void ChangeSqlDBpw(string pw) { sqlPw = pw; }
        public void ChangeSqlDBip(string ip) { sqlIp = ip; }
        public void ChangeSqlDBname(string name) { sqlName = name; }
        public void ChangeSqlTableSearch(string table) { sqlTable = table; }

        MySqlConnection Open()
        {
            var builder = new MySqlConnectionStringBuilder { Server = sqlIp, UserID = sqlId, Password = sqlPw, Database = sqlName };
            var con = new MySqlConnection(builder.ConnectionString);
            con.Open();
            return con;
        }

        // 표의 행들 (id, score, time, nick), column 1: score 높은 순, 2: time 낮은 순. 최소 6행. 실패하면 [0,0] = "error", [0,1] = 메시지
        public string[,] DB_Connecter(int column)
        {
            var rows = new List<string[]>();
            try
            {
                using var con = Open();
                // ORDER BY takes a column position here, so column 1 becomes ORDER BY 2 DESC and
                // column 2 becomes ORDER BY 3 ASC.
                using var cmd = new MySqlCommand("SELECT id, score, time, nick FROM `" + sqlTable + "` ORDER BY " + (column + 1) + (column == 1 ? " DESC" : " ASC"), con);
                using var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    rows.Add(new[] { reader.GetValue(0).ToString(), reader.GetValue(1).ToString(), reader.GetValue(2).ToString(), reader.GetValue(3).ToString() });
                }
            }
            catch (Exception e)
            {
                // Rows read before a failure are dropped, so the grid holds either data or the
                // single error row, never both.
                rows.Clear();
                rows.Add(new[] { "error", e.Message, null, null });
            }

            // For example, 2 rows give a 6×4 grid whose rows 2 to 5 stay null, and 9 rows give a
            // 9×4 grid, so callers can index rows 0 to 5 without a length check.
            var table = new string[Math.Max(rows.Count, 6), 4];
            for (int i = 0; i < rows.Count; i++)
                for (int j = 0; j < 4; j++)
                    table[i, j] = rows[i][j];
            return table;
        }

        // nick 은 SQL 문자열 리터럴 ('이름')
        public void DB_IN(int score, int time, string nick)
        {
            try
            {
                using var con = Open();
                using var cmd = new MySqlCommand("INSERT INTO `" + sqlTable + "` (score, time, nick) VALUES (@score, @time, " + nick + ")", con);
                cmd.Parameters.AddWithValue("@score", score);
                cmd.Parameters.AddWithValue("@time", time);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // A failed insert is only logged, and the caller gets no sign of it.
                Debug.Log(e.Message);
            }
        }
    }
}
