/*
 * Fills the ranking board's text fields from two queries made through a PLZSUC component. Awake
 * creates the component, and Start then sets its connection settings and runs both queries. Each
 * query returns a 2D string array, and Start copies one row of each into each slot on the board.
 */
using UnityEngine;
using Plz2;
using UnityEngine.UI;

public class RankLoad : MonoBehaviour
{
    PLZSUC server;
    public string id;
    public string pwd;
    public string dbip;
    public string dbname;
    public string tbname;

    public string[,] con_test;
    public string[,] con_test2;

    public Text[] score;
    public Text[] time;
    public Text[] nick;
    public Text[] nick2;

    void Awake()
    {
        // This runs in Awake, before Start, so the component exists by the time Start configures
        // it.
        server = gameObject.AddComponent<PLZSUC>();
       
    }

    public void Start()
    {
        server.ChangeSqlDBid(id);
        server.ChangeSqlDBpw(pwd);
        server.ChangeSqlDBip(dbip);
        server.ChangeSqlDBname(dbname);
        server.ChangeSqlTableSearch(tbname);

        con_test = server.DB_Connecter(2);
        con_test2 = server.DB_Connecter(1);
        // Fills at most six rows. It stops early when the time array ends or its next slot is
        // unset. Both results need a row for every slot that gets filled.
        for (int i = 0; i < 6; i++)
        {
            time[i].text = con_test[i, 2] + " Sec / ";
            nick[i].text = con_test[i, 3];
            score[i].text = con_test2[i, 1] + " P / ";
            nick2[i].text = con_test2[i, 3];

            if(i + 1 >= time.Length || time[i+1] == null)
                break;
            
        }

        // An "error" value in the first cell means the second cell holds a message, and that
        // message is logged.
        if (con_test[0, 0] == "error")
        {
            Debug.Log(con_test[0, 1]);

            
        }
           
    }
}
