/*
 * Stores the high score in PlayerPrefs behind a single instance that survives scene loads. A later
 * duplicate destroys its own object.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    private const string HScore = "High Score";

    public static Score s;

    private void Awake()
    {
        Makes();
        FirstTime();
    }
    void FirstTime()
    {
        // Writes a zero high score only while the FirstTime key is missing, so later runs keep the
        // stored value.
        if (!PlayerPrefs.HasKey("FirstTime"))
        {
            PlayerPrefs.SetInt(HScore, 0);
            PlayerPrefs.SetInt("FirstTime", 0);
        }
    }
    void Makes()
    {
        if(s != null)
        {
            Destroy(gameObject);
        }    
        else
        {
            s = this;
            DontDestroyOnLoad(gameObject);
        }
    }
    public void SetHighScore(int score)
    {
        PlayerPrefs.SetInt(HScore, score);
    }
    public int GetHighScore()
    {
        return PlayerPrefs.GetInt(HScore);
    }
}
