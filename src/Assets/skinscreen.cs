/*
 * Fills the item information panel with the stats of a chosen item. Start caches the value labels
 * under "item information", so information only works after Start has run. information reads the
 * item's skinitem values and scales damage and heal by the upgrade multiplier of the index stored
 * in "select item".
 */
using UnityEngine;
using UnityEngine.UI;
public class skinscreen : MonoBehaviour
{
    GameObject infoscreen;
    Text attack;
    Text size;
    Text speed;
    Text stamina;
    Text heal;
    Text healtime;
    Text drinkspeed;
    Text skill;
    // Start is called before the first frame update
    void Start()
    {
        infoscreen = GameObject.Find("item information");
        attack = infoscreen.transform.Find("attack value").GetComponent<Text>();
        size = infoscreen.transform.Find("size value").GetComponent<Text>();
        speed = infoscreen.transform.Find("speed value").GetComponent<Text>();
        stamina = infoscreen.transform.Find("stamina value").GetComponent<Text>();
        heal = infoscreen.transform.Find("heal value").GetComponent<Text>();
        healtime = infoscreen.transform.Find("healtime value").GetComponent<Text>();
        drinkspeed = infoscreen.transform.Find("drinkspeed value").GetComponent<Text>();
        skill = infoscreen.transform.Find("skill value").GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Fills the sword and potion rows for every item. The multipliers come from the stored
    /// selection rather than the passed object, so the two must refer to the same item. A heal of
    /// 20 at potion level 3 shows 20 * 1.6 = 32.
    /// </summary>
    public void information(GameObject skin)
    {
        skinitem item = skin.GetComponent<skinitem>();
        attack.text = ((item.sworddamage)*(Upgradeswordnumber("now"))).ToString();
        size.text = item.size.ToString();
        speed.text = item.swordspeed.ToString();
        stamina.text = item.swordstamina.ToString();
        skill.text = item.skill;
        heal.text = ((item.heal)*(Upgradepotionnumber("now"))).ToString();
        healtime.text = item.healtime.ToString();
        drinkspeed.text = item.drinkspeed.ToString();
    }

    /// <summary>
    /// The multiplier is 1 + 0.2 * level, or uses level + 1 for "next", matching the item screen's
    /// upgrade preview; any other argument returns 0.1.
    /// </summary>
    float Upgradeswordnumber(string nownext)//무기강화 능력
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
    float Upgradepotionnumber(string nownext)//무기강화 능력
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
}
