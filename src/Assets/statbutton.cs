/*
 * Buys stat points for gold. Each button raises one of DMG, HP, STM or SPD by one while it is
 * below 100, adds one to the shared "allstat" count and stores the stat's derived multiplier.
 * Every purchase raises the price of the next one, whichever stat it goes to.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class statbutton : MonoBehaviour
{
    AudioSource sound;
    // Start is called before the first frame update
    void Start()
    {
        sound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void DMGbutton()
    {
        // The price uses allstat from before the purchase. With allstat 4 the point costs 300
        // gold, and "statcost" is then stored as 350 for the next one.
        if (PlayerPrefs.GetInt("Gold") >= statcost(PlayerPrefs.GetInt("allstat")) && PlayerPrefs.GetInt("DMG") < 100)
        {
            PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - statcost(PlayerPrefs.GetInt("allstat")));
            statup("DMG");
            statup("allstat");
            statsum("DMG", "statdamage");
            PlayerPrefs.SetInt("statcost", statcost(PlayerPrefs.GetInt("allstat")));
            sound.Play();
        }

    }
    public void HPbutton()
    {
        if (PlayerPrefs.GetInt("Gold") >= statcost(PlayerPrefs.GetInt("allstat")) && PlayerPrefs.GetInt("HP") < 100)
        {
            PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - statcost(PlayerPrefs.GetInt("allstat")));
            statup("HP");
            statup("allstat");
            statsum("HP", "stathp");
            PlayerPrefs.SetInt("statcost", statcost(PlayerPrefs.GetInt("allstat")));
            sound.Play();
        }

    }
    public void STMbutton()
    {
        if (PlayerPrefs.GetInt("Gold") >= statcost(PlayerPrefs.GetInt("allstat")) && PlayerPrefs.GetInt("STM") < 100)
        {
            PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - statcost(PlayerPrefs.GetInt("allstat")));
            statup("STM");
            statup("allstat");
            statsum("STM", "statstamina");
            PlayerPrefs.SetInt("statcost", statcost(PlayerPrefs.GetInt("allstat")));
            sound.Play();
        }

    }
    public void SPDbutton()
    {
        if (PlayerPrefs.GetInt("Gold") >= statcost(PlayerPrefs.GetInt("allstat")) && PlayerPrefs.GetInt("SPD") < 100)
        {
            PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - statcost(PlayerPrefs.GetInt("allstat")));
            statup("SPD");
            statup("allstat");
            speedsum("SPD", "statspeed");
            PlayerPrefs.SetInt("statcost", statcost(PlayerPrefs.GetInt("allstat")));
            sound.Play();
        }
        
    }
    /// <summary>
    /// The price grows linearly: 100 gold plus 50 for each point bought so far.
    /// </summary>
    public int statcost(int allstat)
    {
        int cost = 100 + allstat * 50;
        return cost;
    }
    public void statup(string stat)
    {
        PlayerPrefs.SetInt(stat, PlayerPrefs.GetInt(stat) + 1);
    }
    /// <summary>
    /// Maps a stat value to a multiplier on three slopes: 0.02 per point up to 40, 0.01 up to 70,
    /// and 0.005 up to 100. The pieces meet at 1.6 and 1.9 and end at 2.05. A value of 10 gives
    /// exactly 1.0, values below 10 give less (5 gives 0.9), and values above 100 store nothing.
    /// </summary>
    public void statsum(string stat, string finalstat)
    {
        if (PlayerPrefs.GetInt(stat) <= 40)
        {
            PlayerPrefs.SetFloat(finalstat, 1f + (PlayerPrefs.GetInt(stat) - 10) * 0.02f);
        }
        if (PlayerPrefs.GetInt(stat) <= 70 && PlayerPrefs.GetInt(stat) > 40)
        {
            PlayerPrefs.SetFloat(finalstat, 1.6f + (PlayerPrefs.GetInt(stat) - 40) * 0.01f);
        }
        if (PlayerPrefs.GetInt(stat) <= 100 && PlayerPrefs.GetInt(stat) > 70)
        {
            PlayerPrefs.SetFloat(finalstat, 1.9f + (PlayerPrefs.GetInt(stat) - 70) * 0.005f);
        }
    }

    /// <summary>
    /// Uses half of statsum's slopes: 10 gives 1.0, 40 gives 1.3, 70 gives 1.45 and 100 gives
    /// 1.525.
    /// </summary>
    public void speedsum(string stat, string finalstat)
    {
        if (PlayerPrefs.GetInt(stat) <= 40)
        {
            PlayerPrefs.SetFloat(finalstat, 1f + (PlayerPrefs.GetInt(stat) - 10) * 0.01f);
        }
        if (PlayerPrefs.GetInt(stat) <= 70 && PlayerPrefs.GetInt(stat) > 40)
        {
            PlayerPrefs.SetFloat(finalstat, 1.3f + (PlayerPrefs.GetInt(stat) - 40) * 0.005f);
        }
        if (PlayerPrefs.GetInt(stat) <= 100 && PlayerPrefs.GetInt(stat) > 70)
        {
            PlayerPrefs.SetFloat(finalstat, 1.45f + (PlayerPrefs.GetInt(stat) - 70) * 0.0025f);
        }
    }


    /// <summary>
    /// Saves PlayerPrefs before returning to the main scene.
    /// </summary>
    public void Quit()
    {
        PlayerPrefs.Save();
        SceneManager.LoadScene("main");
    }

}
