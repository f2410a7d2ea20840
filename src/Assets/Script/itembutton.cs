/*
 * Drives one sword or potion entry in an item list. Start tints the entry from its saved owned and
 * craftable flags. Update brightens it once it becomes owned. A click records the selection in
 * PlayerPrefs and places a full-colour copy of the icon in the "skin" panel for
 * skinscreen.information.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class itembutton : MonoBehaviour {

    /// <summary>
    /// Together with the sword/potion flag, this code builds the PlayerPrefs keys such as
    /// "getsword3" or "canmakepotion3".
    /// </summary>
    public int itemcode;
    public bool swordtruepotionfalse = true;
    /// <summary>
    /// This is false while the entry is drawn as not owned. Update then keeps polling PlayerPrefs
    /// until the item is owned and sets it true, so the recolouring happens only once.
    /// </summary>
    bool changecheck = true;

    GameObject screen;
    GameObject canvas;
    Text itemname;
    Image itemskin;
    GameObject upgradescreen;
    // Use this for initialization
    void Start () {
        itemname = transform.Find("Text").GetComponent<Text>();
        itemskin = transform.Find("item").GetComponent<Image>();
        canvas = GameObject.Find("Canvas");
        upgradescreen = canvas.transform.Find("upgradescreen").gameObject;

        itemname.text = gameObject.name;

        if (swordtruepotionfalse)
        {
            // There are three looks. An owned item is fully opaque. A craftable but unowned item
            // shows a half-transparent icon. Anything else shows a solid black silhouette. Both
            // unowned cases fade the name to 0.5 alpha.
            if (PlayerPrefs.GetInt("getsword" + itemcode.ToString()) == 0)
            {
                if (PlayerPrefs.GetInt("canmakesword" + itemcode.ToString()) == 1)
                {
                    // 50/255 is about 0.196, a dark grey used for the name text in every state.
                    itemname.color = new Color(50f / 255f, 50f / 255f, 50f / 255f, 0.5f);
                    itemskin.color = new Color(1, 1, 1, 0.5f);
                    changecheck = false;
                }
                if (PlayerPrefs.GetInt("canmakesword" + itemcode.ToString()) == 0)
                {
                    itemname.color = new Color(50f / 255f, 50f / 255f, 50f / 255f, 0.5f);
                    itemskin.color = new Color(0, 0, 0, 1f);
                    changecheck = false;
                }

            }
            if (PlayerPrefs.GetInt("getsword" + itemcode.ToString()) == 1)
            {
                itemname.color = new Color(50f / 255f, 50f / 255f, 50f / 255f, 1);
                itemskin.color = new Color(1, 1, 1, 1);
            }
        }
        if (!swordtruepotionfalse)
        {
            if (PlayerPrefs.GetInt("getpotion" + itemcode.ToString()) == 0)
            {
                if (PlayerPrefs.GetInt("canmakepotion" + itemcode.ToString()) == 1)
                {
                    itemname.color = new Color(50f / 255f, 50f / 255f, 50f / 255f, 0.5f);
                    itemskin.color = new Color(1, 1, 1, 0.5f);
                    changecheck = false;
                }
                if (PlayerPrefs.GetInt("canmakepotion" + itemcode.ToString()) == 0)
                {
                    itemname.color = new Color(50f / 255f, 50f / 255f, 50f / 255f, 0.5f);
                    itemskin.color = new Color(0, 0, 0, 1f);
                    changecheck = false;
                }

            }
            if (PlayerPrefs.GetInt("getpotion" + itemcode.ToString()) == 1)
            {
                itemname.color = new Color(50f / 255f, 50f / 255f, 50f / 255f, 1);
                itemskin.color = new Color(1, 1, 1, 1);
            }
        }
    }

    // Update is called once per frame
    void Update () {
		// The check runs every frame, but only while changecheck is false, so an item bought
		// elsewhere lights up without reloading the list.
		if (swordtruepotionfalse == true && !changecheck && PlayerPrefs.GetInt("getsword" + itemcode.ToString()) == 1)
        {
            itemname.color = new Color(50f / 255f, 50f / 255f, 50f / 255f, 1);
            itemskin.color = new Color(1, 1, 1, 1);
            changecheck = true;
        }
        if (swordtruepotionfalse == false && !changecheck && PlayerPrefs.GetInt("getpotion" + itemcode.ToString()) == 1)
        {
            itemname.color = new Color(50f / 255f, 50f / 255f, 50f / 255f, 1);
            itemskin.color = new Color(1, 1, 1, 1);
            changecheck = true;
        }
    }
    public void itembuttonclick()
    {
        // Clicks are ignored while the upgrade screen is active.
        if (!upgradescreen.active == true)
        {
            screen = GameObject.Find("skin");
            // The selected item code and type (1 for sword, 0 for potion) are stored in
            // PlayerPrefs for other screens to read.
            PlayerPrefs.SetInt("select item", itemcode);
            if (swordtruepotionfalse == true)
                PlayerPrefs.SetInt("swordorpotion", 1);
            else PlayerPrefs.SetInt("swordorpotion", 0);
            // Any earlier copy is destroyed so that only one "selectitem" object exists at a time.
            if (null != GameObject.Find("selectitem")) Destroy(GameObject.Find("selectitem"));

            GameObject copy = Instantiate(transform.Find("item").gameObject);
            copy.name = "selectitem";
            // SetParent keeps the world position by default, so the local position and scale are
            // reset afterwards to centre the copy at normal size.
            copy.transform.SetParent(screen.transform);
            copy.transform.localPosition = new Vector3(0, 0, 0);
            copy.transform.localScale = new Vector3(1, 1, 1);
            // The copy would inherit the faded or black tint of the list icon, so it is forced to
            // full white here.
            copy.GetComponent<Image>().color = new Vector4(1, 1, 1, 1);
            screen.GetComponent<skinscreen>().information(copy);
        }
    }
}
