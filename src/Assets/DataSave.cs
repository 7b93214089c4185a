/*
 * Uploads the saved score and time together with a nickname to a database through a PLZSUC
 * component added on Awake, then returns to scene 2 after two seconds. DB_SEND calls DBcon first,
 * so the connection settings are applied before DB_IN runs.
 */
using Plz2;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DataSave : MonoBehaviour
{
    public Text userNick;
    private PLZSUC server;
    public GameObject ServerUI;

    //서버 정보 입력
    public string id;
    public string pwd;
    public string dbip;
    public string dbname;
    public string tbname;

    public string[,] con_test;

    string nic = "Unnamed";

    private void Awake()
    {
        server = gameObject.AddComponent<PLZSUC>();
    }

    //db 연동
    public void DBcon()
    {
        server.ChangeSqlDBid(id);
        server.ChangeSqlDBpw(pwd);
        server.ChangeSqlDBip(dbip);
        server.ChangeSqlDBname(dbname);
        server.ChangeSqlTableSearch(tbname);
        con_test = server.DB_Connecter(2); //연동이 되는지 안되는지 확인. 실패하면 error 반환
        // On an "error" result, the server UI is hidden and the message in [0, 1] is logged.
        // DB_SEND still goes on to call DB_IN afterward.
        if (con_test[0, 0] == "error")
        {
            
            ServerUI.gameObject.SetActive(false);
            Debug.Log(con_test[0, 1]);
        }
    }

    //db에 값 보내기
    public void DB_SEND()
    {
        int Score = PlayerPrefs.GetInt("Score");
        int Time = PlayerPrefs.GetInt("Time");
        // Wraps the nickname as a SQL string literal and doubles any single quotes; an empty or
        // null name gives '' and falls back to 'Unnamed'.
        string userName = "'" + (userNick.text ?? "").Replace("'", "''") + "'";
        string sendName = "'" + nic + "'";
        DBcon();
        if (userName.Equals("''"))
        {
            server.DB_IN(Score, Time, sendName);
        }
        else
        {
            server.DB_IN(Score, Time, userName);
        }

        Invoke("SceneChange",2f);

    }

    public void SceneChange()
    {
        SceneManager.LoadScene(2);
    }

}
