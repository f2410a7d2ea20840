/*
 * Runs the item screen, which handles equipping, crafting and upgrading swords and potions. All
 * inventory, currency and upgrade state lives in PlayerPrefs integers keyed by a base name plus
 * the selected item index from "select item", so index 3 gives "getsword3". An action does nothing
 * unless a "selectitem" child exists under "skin", and "swordorpotion" picks the branch: 1 for
 * swords, 0 for potions. Opening an upgrade fills the cost fields through upgradecost and shows a
 * copy of the selected item; confirming reads those fields from the component on "upgrade button",
 * charges them, raises the level and asks skinscreen to redraw the stats.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class itemmanagerbutton : MonoBehaviour
{

    GameObject upgradescreen;
    GameObject canvas;
    GameObject skin;
    GameObject upgradeskin;
    /// <summary>
    /// Costs of the next upgrade step. upgradecost writes them when the upgrade screen opens and
    /// finalupgradebuttonclick reads them back. They keep their last values until upgradecost runs
    /// again.
    /// </summary>
    int Goldcost;
    int lowsoulcost;
    int middlesoulcost;
    int highsoulcost;
    AudioSource sound;
    // Start is called before the first frame update
    void Start()
    {
        // Canvas is found by name, which requires it to be active; upgradescreen is reached with
        // Transform.Find, so it can be found while hidden.
        canvas = GameObject.Find("Canvas");
        upgradescreen = canvas.transform.Find("upgradescreen").gameObject;
        skin = GameObject.Find("skin");
        sound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Equips the selected item by storing its index in "gearsword" or "gearpotion", but only when
    /// the matching ownership flag is 1. PlayerPrefs.GetInt returns 0 for a missing key, so an
    /// unowned item changes nothing and plays no sound.
    /// </summary>
    public void gearbuttonclick()//장착버튼
    {
        if (null != skin.transform.Find("selectitem"))
        {
            if (PlayerPrefs.GetInt("swordorpotion") == 1)
            {
                if (PlayerPrefs.GetInt("getsword" + PlayerPrefs.GetInt("select item")) == 1) // 가지고 있는 무기면
                {
                    PlayerPrefs.SetInt("gearsword", PlayerPrefs.GetInt("select item"));
                    sound.Play();
                }
            }
            if (PlayerPrefs.GetInt("swordorpotion") == 0)
            {
                if (PlayerPrefs.GetInt("getpotion" + PlayerPrefs.GetInt("select item")) == 1)
                {
                    PlayerPrefs.SetInt("gearpotion", PlayerPrefs.GetInt("select item"));
                    sound.Play();
                }
            }
        }
    }

    /// <summary>
    /// Crafts the selected item for a flat 3000 gold. The item must not be owned yet, the player
    /// needs at least 3000 gold, and the "canmakesword"/"canmakepotion" flag for that index must be
    /// 1. Success sets the ownership flag, so a second click fails the not-owned check; with 3500
    /// gold one craft leaves 500.
    /// </summary>
    public void makebuttonclick()//제작버튼
    {
        if (null != skin.transform.Find("selectitem"))
        {
            if (PlayerPrefs.GetInt("swordorpotion") == 1)
            {
                if (PlayerPrefs.GetInt("getsword" + PlayerPrefs.GetInt("select item")) == 0
                && PlayerPrefs.GetInt("Gold") >= 3000)  // 무기없고, 돈충분
                {
                    if (PlayerPrefs.GetInt("canmakesword" + PlayerPrefs.GetInt("select item")) == 1)
                    {
                        PlayerPrefs.SetInt("getsword" + PlayerPrefs.GetInt("select item"), 1);
                        PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 3000);
                        sound.Play();
                    }
                }
            }

            if (PlayerPrefs.GetInt("swordorpotion") == 0)//물약이면
            {
                if (PlayerPrefs.GetInt("getpotion" + PlayerPrefs.GetInt("select item")) == 0
                    && PlayerPrefs.GetInt("Gold") >= 3000)  // 무기없고, 돈충분
                {
                    if (PlayerPrefs.GetInt("canmakepotion" + PlayerPrefs.GetInt("select item")) == 1)
                    {
                        PlayerPrefs.SetInt("getpotion" + PlayerPrefs.GetInt("select item"), 1);
                        PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 3000);
                        sound.Play();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Opens the upgrade screen for an owned item whose level is 4 or lower, so this path raises
    /// items to at most level 5. It replaces any earlier preview with a fresh copy of the selected
    /// item and sets the costs for the current level. It then shows the item's base value scaled by
    /// the multiplier for the current and the next level.
    /// </summary>
    public void upgradebuttonclick()
    {
        if (null != skin.transform.Find("selectitem"))
        {
            if (PlayerPrefs.GetInt("swordorpotion") == 1)//무기면
            {
                if (PlayerPrefs.GetInt("swordupgrade" + PlayerPrefs.GetInt("select item")) <= 4)
                {
                    if (PlayerPrefs.GetInt("getsword" + PlayerPrefs.GetInt("select item")) == 1) // 가지고 있는 무기면
                    {
                        upgradescreen.SetActive(true);
                        upgradeskin = upgradescreen.transform.Find("upgradeskin").gameObject;
                        // The earlier copy is removed so that only one preview sits under
                        // upgradeskin. Destroy takes effect at the end of the frame, after the new
                        // copy has been added.
                        if (null != GameObject.Find("upgradeselectitem"))
                        {
                            Destroy(upgradeskin.transform.Find("upgradeselectitem").gameObject);
                        }
                        // The copy is reparented and given local position zero and scale one, so
                        // it sits centered at normal size inside upgradeskin wherever it sat under
                        // skin.
                        GameObject copy = Instantiate(skin.transform.Find("selectitem").gameObject);
                        copy.name = "upgradeselectitem";
                        copy.transform.SetParent(upgradeskin.transform);
                        copy.transform.localPosition = new Vector3(0, 0, 0);
                        copy.transform.localScale = new Vector3(1, 1, 1);
                        Text nowtext = upgradescreen.transform.Find("now").GetComponent<Text>();
                        Text nowvaluetext = upgradescreen.transform.Find("nowvalue").GetComponent<Text>();
                        Text nexttext = upgradescreen.transform.Find("next").GetComponent<Text>();
                        Text nextvaluetext = upgradescreen.transform.Find("nextvalue").GetComponent<Text>();
                        upgradecost(upgradescreen, "sword");
                        nowtext.text = "Damage";
                        nexttext.text = "Damage";
                        // A sword with damage 10 at level 2 shows 10 * 1.4 = 14 now and 10 * 1.6 =
                        // 16 next.
                        nowvaluetext.text = ((copy.GetComponent<skinitem>().sworddamage) * Upgradeswordnumber("now")).ToString();
                        nextvaluetext.text = ((copy.GetComponent<skinitem>().sworddamage) * Upgradeswordnumber("next")).ToString();
                    }
                }
            }
            if(PlayerPrefs.GetInt("swordorpotion") == 0)
            {
                if (PlayerPrefs.GetInt("potionupgrade" + PlayerPrefs.GetInt("select item")) <= 4)
                {
                    if (PlayerPrefs.GetInt("getpotion" + PlayerPrefs.GetInt("select item")) == 1) // 가지고 있는 무기면
                    {
                        upgradescreen.SetActive(true);
                        upgradeskin = upgradescreen.transform.Find("upgradeskin").gameObject;
                        if (null != GameObject.Find("upgradeselectitem"))
                        {
                            Destroy(upgradeskin.transform.Find("upgradeselectitem").gameObject);
                        }
                        GameObject copy = Instantiate(skin.transform.Find("selectitem").gameObject);
                        copy.name = "upgradeselectitem";
                        copy.transform.SetParent(upgradeskin.transform);
                        copy.transform.localPosition = new Vector3(0, 0, 0);
                        copy.transform.localScale = new Vector3(1, 1, 1);
                        Text nowtext = upgradescreen.transform.Find("now").GetComponent<Text>();
                        Text nowvaluetext = upgradescreen.transform.Find("nowvalue").GetComponent<Text>();
                        Text nexttext = upgradescreen.transform.Find("next").GetComponent<Text>();
                        Text nextvaluetext = upgradescreen.transform.Find("nextvalue").GetComponent<Text>();
                        upgradecost(upgradescreen, "potion");
                        nowtext.text = "Final heal";
                        nexttext.text = "Final heal";
                        nowvaluetext.text = ((copy.GetComponent<skinitem>().heal) * Upgradepotionnumber("now")).ToString();
                        // Heal is scaled the same way, and "(amount+1)" is appended to the next
                        // value.
                        nextvaluetext.text = ((copy.GetComponent<skinitem>().heal) * Upgradepotionnumber("next")).ToString() + "(amount+1)";
                    }
                }
            }
        }
    }
    /// <summary>
    /// Saves PlayerPrefs before returning to the main scene, so the item changes made here persist.
    /// </summary>
    public void Quit()//업그레이드 나왔을때 뒤로가기버튼누르면 처음화면으로
    {
        PlayerPrefs.Save();
        SceneManager.LoadScene("main");
    }

    /// <summary>
    /// Confirms an upgrade once each stored amount covers its cost; it then raises the level of the
    /// selected sword or potion by one and subtracts all four costs. The costs come from the
    /// itemmanagerbutton on the canvas child "upgrade button". upgradecost must therefore already
    /// have run on that instance, which happens when its upgradebuttonclick opens the screen.
    /// </summary>
    public void finalupgradebuttonclick()//업그레이드
    {
        itemmanagerbutton finalgrade = canvas.transform.Find("upgrade button").GetComponent<itemmanagerbutton>();
        if (PlayerPrefs.GetInt("Gold") >= finalgrade.Goldcost && PlayerPrefs.GetInt("lowsoul") >= finalgrade.lowsoulcost
            && PlayerPrefs.GetInt("middlesoul") >= finalgrade.middlesoulcost && PlayerPrefs.GetInt("highsoul") >= finalgrade.highsoulcost)
        {
            if (PlayerPrefs.GetInt("swordorpotion") == 1)
            {
                PlayerPrefs.SetInt("swordupgrade" + PlayerPrefs.GetInt("select item"), PlayerPrefs.GetInt("swordupgrade" + PlayerPrefs.GetInt("select item")) + 1);
            }
            if (PlayerPrefs.GetInt("swordorpotion") == 0)
            {
                PlayerPrefs.SetInt("potionupgrade" + PlayerPrefs.GetInt("select item"), PlayerPrefs.GetInt("potionupgrade" + PlayerPrefs.GetInt("select item")) + 1);
            }
            PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - finalgrade.Goldcost);
            PlayerPrefs.SetInt("lowsoul", PlayerPrefs.GetInt("lowsoul") - finalgrade.lowsoulcost);
            PlayerPrefs.SetInt("middlesoul", PlayerPrefs.GetInt("middlesoul") - finalgrade.middlesoulcost);
            PlayerPrefs.SetInt("highsoul", PlayerPrefs.GetInt("highsoul") - finalgrade.highsoulcost);
            // After the screen closes, skinscreen.information redraws the item panel so the shown
            // damage or heal matches the new level. The sound plays from the "upgrade button"
            // object.
            upgradescreen.SetActive(false);//업그레이드스크린 닫기
            GameObject selectitem = skin.transform.Find("selectitem").gameObject;
            skin.GetComponent<skinscreen>().information(selectitem);
            GameObject.Find("upgrade button").GetComponent<AudioSource>().Play();
        }
    }
    /// <summary>
    /// Hides the upgrade screen without charging anything; the preview copy stays until the next
    /// upgradebuttonclick replaces it.
    /// </summary>
    public void upgradequit()//업그레이드 나왔을때 뒤로가기버튼누르면 업그레이드스크린 사라지게
    {
        upgradescreen.SetActive(false);
    }

    /// <summary>
    /// Returns 1 + 0.2 * level for the selected sword, or uses level + 1 when asked for "next";
    /// level 0 gives 1.0 and level 5 gives 2.0. Any other argument returns 0.1.
    /// </summary>
    float Upgradeswordnumber(string nownext)
    {
        float number = 0.1f;
        int upgradelevel = PlayerPrefs.GetInt("swordupgrade" + PlayerPrefs.GetInt("select item"));
        if (nownext == "now")
        {
            number = 1f + (upgradelevel) * 0.2f;
            return number;
        }
        if (nownext == "next")
        {
            number = 1f + (upgradelevel + 1) * 0.2f;
            return number;
        }
        return number;
    }
    /// <summary>
    /// Same formula as the sword multiplier, read from the "potionupgrade" key.
    /// </summary>
    float Upgradepotionnumber(string nownext)
    {
        float number = 0.1f;
        int upgradelevel = PlayerPrefs.GetInt("potionupgrade" + PlayerPrefs.GetInt("select item"));
        if (nownext == "now")
        {
            number = 1f + (upgradelevel) * 0.2f;
            return number;
        }
        if (nownext == "next")
        {
            number = 1f + (upgradelevel + 1) * 0.2f;
            return number;
        }
        return number;
    }
    /// <summary>
    /// Maps the current level of the selected sword or potion to the cost of the next step. Level 0
    /// costs 3000 gold; 1 costs 5000 gold and 3 low souls; 2 costs 8000 gold and 1 middle soul; 3
    /// costs 12000 gold and 3 middle souls; 4 costs 17000 gold and 2 high souls. A level outside 0
    /// to 4 leaves the fields as they were. The results go to the shared cost fields and to the
    /// four labels on the given screen.
    /// </summary>
    void upgradecost(GameObject upgradescreen, string sorp)
    {
        int upgradelevel = 0;
        Text goldtext = upgradescreen.transform.Find("upgradeGold").GetComponent<Text>();
        Text lowsoultext = upgradescreen.transform.Find("upgrade1soul").GetComponent<Text>();
        Text middlesoultext = upgradescreen.transform.Find("upgrade2soul").GetComponent<Text>();
        Text highsoultext = upgradescreen.transform.Find("upgrade3soul").GetComponent<Text>();
        if (sorp == "sword")
        {
            upgradelevel = PlayerPrefs.GetInt("swordupgrade" + PlayerPrefs.GetInt("select item"));
        }
        if (sorp == "potion")
        {
            upgradelevel = PlayerPrefs.GetInt("potionupgrade" + PlayerPrefs.GetInt("select item"));
        }
        if (upgradelevel == 0)
        {
            Goldcost = 3000;
            lowsoulcost = 0;
            middlesoulcost = 0;
            highsoulcost = 0;
        }
        if (upgradelevel == 1)
        {
            Goldcost = 5000;
            lowsoulcost = 3;
            middlesoulcost = 0;
            highsoulcost = 0;
        }
        if (upgradelevel == 2)
        {
            Goldcost = 8000;
            lowsoulcost = 0;
            middlesoulcost = 1;
            highsoulcost = 0;
        }
        if (upgradelevel == 3)
        {
            Goldcost = 12000;
            lowsoulcost = 0;
            middlesoulcost = 3;
            highsoulcost = 0;
        }
        if (upgradelevel == 4)
        {
            Goldcost = 17000;
            lowsoulcost = 0;
            middlesoulcost = 0;
            highsoulcost = 2;
        }
        // Labels read like "G:5000" and "Low soul:3".
        goldtext.text = "G:" + Goldcost;
        lowsoultext.text = "Low soul:" + lowsoulcost;
        middlesoultext.text = "Middle soul:" + middlesoulcost;
        highsoultext.text = "High soul:" + highsoulcost;
    }

}
