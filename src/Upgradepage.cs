/*
 * Runs the weapon upgrade screen and owns the progress saved in PlayerPrefs: an unlock string with
 * one '0' or '1' character per weapon, total cash, unlocked missions, sensitivity and trophies.
 * Gunindexvalue picks the weapon on show. Next and Prev change it, CheckGuns refreshes buttons,
 * price, stats and the active model, and LateUpdate slides the camera rig to it. Buying reads and
 * deducts cash through static helpers that the store and zone pages also call. Initializedata has
 * to run before CheckGuns or Unlockbikenow, since both index into the unlock string, which reads
 * as empty until it is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

public class Upgradepage : MonoBehaviour
{
    /// <summary>
    /// These are the PlayerPrefs key names; renaming any of them loses access to values saved under
    /// the old key.
    /// </summary>
    public static string Gunsunlocked = "GunsunlockedNew";//all game levels
    public static string Totalcash = "TotalcashNew";
    public static string Totalmissionsunlocked = "TotalmissionsunlockedNew";
    public static string Sensitivityvalue = "SensitivityvalueNew";
    public static string TotalTrophies = "TotalTrophiesNew";

    #region instance variables
    public static Upgradepage Obj;
    public Animator Setanim;//set page animator
    public GameObject Upgradecam;//upgradecamera
    public GameObject Buytbutton;//buybutton
    public GameObject Playbutton;
    public GameObject Loadingset;//upgradespage
    public int[] Gunprices;
    public Text _Pricetext;
    public Text Availablecahtext;//available cash now
    public GameObject Allweapons;//weaponsobj
    public GameObject Unlockallbutton;
    public GameObject Camobj;
    public GameObject Camlookobj;
    public Text Assignpower, Assigndamage, Assignbullets;// assign value of weapon
    public Image Nextbutton, Previousbutton;
    public Transform Camparentobj;
    [Header("Vehicle settings")]
    public Weapons[] UpgradeWeapons;
    public List<GameObject> Allguns = new List<GameObject>();//all weapons to be loaded now
    public Color Colorvalue;
    public Animator Gunanim;
    #endregion
    #region Image references
    Vector3 pos;
    #endregion
    #region others
    /// <summary>
    /// Static, so the chosen weapon stays selected across page openings. It is the shared index
    /// into Gunprices, UpgradeWeapons, Allguns and the unlock string.
    /// </summary>
    public static int Gunindexvalue;
    #endregion

    void Awake()
    {
        Obj = this;
        gameObject.SetActive(false);
        Upgradecam.SetActive(false);
    }
    /// <summary>
    /// Per-weapon stats shown as text on the screen; the Range attributes only limit the inspector
    /// sliders.
    /// </summary>
    [System.Serializable]
    public class Weapons
    {
        [Header("Specs")]
        [Range(0,1500)]
        public int Powervalue;
        [Range(0, 200)]
        public int Damage;
        [Range(0, 150)]
        public int Bullets;

    }
    #region Update
    void LateUpdate()
    {
        // Each frame the rig moves 5 * deltaTime of the remaining gap toward x = Gunindexvalue *
        // 2. For index 3 the target x is 6, and at 60 fps about 8% of the gap closes per frame.
        pos = Camparentobj.transform.position;
        pos.x = Gunindexvalue * 2;
        Camparentobj.transform.position = Vector3.Lerp(Camparentobj.transform.position, pos, 5 * Time.deltaTime);
    }
    #endregion
    #region External calls
    public void Upgradeup()//set upgrad page up
    {
        if (Allweapons)
        {
            Allweapons.SetActive(true);
        }
        gameObject.SetActive(true);
        Setanim.SetTrigger("Setin");
        Upgradecam.SetActive(true);
       
        CheckGuns();//check unlocksnow
        CheckCashfunc();//check available cash
        // The menu background is swapped and hidden while this page shows; Disablenow turns it
        // back on.
        Menupage.Obj.Bgimage.sprite = Menupage.Obj.Upgradebg;
        Menupage.Obj.Bgimage.gameObject.SetActive(false);
        Menupage.Obj.BganimStatus(false, Colorvalue);
        Menupage.Obj.AudiosourceMenu.mute = true;
        Menupage.Obj.Selectionaudiosource.mute = false;
        // The ad action runs only when an AdManager instance exists.
        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.Upgrade, UIcontrol.Levelselected, 0);
        }

    }

    public void UpgradeDown()//set upgrade page down
    {
        if (Allweapons)
        {
            Allweapons.SetActive(false);
        }
        Setanim.SetTrigger("Setout");
        Closepopup();
    }
    public void Playbuttonclicked()//play button triggered
    {
        Upgradecam.SetActive(false);
        gameObject.SetActive(false);
        UpgradeDown();//Start the mission now
        if (Menupage.IsSolomode)
        {
            Missionselectionpage.Obj.Invoke("Missionselectionup", 0.15f);//if solo mode
        }
        else
        {
            Zoneselectionpage.Obj.Invoke("Zoneselectionup", 0.15f);
        }
        Menupage.Playbuttonsound();
    }
    public void Nextbuttonclicked()//next weapon
    {
        // The index is clamped to 0..Gunprices.Length - 1, so the length of Gunprices sets how
        // many weapons can be browsed.
        if (Gunindexvalue < Gunprices.Length - 1)
            Gunindexvalue++;
        CheckGuns();
        Menupage.Playbuttonsound();
        Gunanim.SetTrigger("Rotateonce");
    }
    public void Prevbuttonclicked()//prev weapon
    {
        if (Gunindexvalue > 0)
            Gunindexvalue--;
        CheckGuns();
        Menupage.Playbuttonsound();
        Gunanim.SetTrigger("Rotateonce");
    }
    public void ShowStorenow()
    {
        UpgradeDown();
        // Setting this flag makes the store's back action return to this page.
        Storepage.IsFromeUpgrade = true;
        Storepage.Obj.Invoke("Storeup", 0.15f);
        Menupage.Playbuttonsound();
    }
    public void ShowMenunow()
    {
        UpgradeDown();
        Menupage.Obj.Invoke("Menupageup", 0.15f);
        Menupage.Playbuttonsound();
    }
    public void ShowModeselectionpage()
    {
        UpgradeDown();
        Modeselectionpage.Obj.Invoke("Modeselectionup", 0.15f);
        Menupage.Playbuttonsound();
    }
    public void Backbuttonclicked()
    {
        ShowMenunow();
        Menupage.Playbuttonsound();
    }
    public void Closepopup()
    {
        Menupage.Showfadeobj();
        Invoke("Disablenow", 0.15f);
    }
    void Disablenow()
    {
        // Besides hiding the page, this turns off the upgrade camera and restores the background
        // that Upgradeup hid.
        Upgradecam.SetActive(false);
        gameObject.SetActive(false);
        Menupage.Obj.Bgimage.gameObject.SetActive(true);
    }
    #endregion
    #region Internal calls
    public void CheckGuns()//to check gunstatus and weapons stats
    {
        Buytbutton.SetActive(false);
        Playbutton.SetActive(false);
        char[] Numchar = PlayerPrefs.GetString(Gunsunlocked).ToCharArray();
        // A '1' at the weapon's position means owned and shows Play. Any other character shows
        // Buy, with the price from Gunprices.
        if (Numchar[Gunindexvalue] == '1')//if 1 unlocked
            Playbutton.SetActive(true);
        else//if 0 buy now
        {
            Buytbutton.SetActive(true);
            _Pricetext.text = Gunprices[Gunindexvalue].ToString();//set priceofthe type
        }

        //check for weapon stats
        Assigndamage.text = UpgradeWeapons[Gunindexvalue].Damage.ToString();
        Assignpower.text = UpgradeWeapons[Gunindexvalue].Powervalue.ToString();
        Assignbullets.text = UpgradeWeapons[Gunindexvalue].Bullets.ToString();

        // Both arrows are reset to full opacity, then an arrow at an end drops to half: index 0
        // dims Previous, and index 29 or higher dims Next.
        col = Previousbutton.color;
        col.a = 1f;
        Previousbutton.color = col;
        Nextbutton.color = col;
        if (Gunindexvalue <= 0)
        {
            col.a = 0.5f;
            Previousbutton.color = col;
        }
        if (Gunindexvalue >= 29)
        {
            col.a = 0.5f;
            Nextbutton.color = col;
        }
        Allguns[Gunindexvalue].SetActive(true);
    }
    public void Purchasegunnow()//buy weapon now
    {
        // With enough cash the weapon is unlocked and its price deducted; for example, cash 500
        // and price 300 leave 200. Otherwise an in-app purchase for item 1 starts and nothing is
        // unlocked. The refreshes that follow update the buttons and the cash label in either
        // case.
        if (CheckCash() >= Gunprices[Gunindexvalue])//if avilable chech gun specs
        {
            Unlockbikenow(Gunindexvalue);
            CheckGuns();
            Deductcash(Gunprices[Gunindexvalue]);
        }
        else//if not available open shop
        {
            Debug.Log("Load in app now");
            AdManager.instance.BuyItem(1, true, null);
        }
        CheckGuns();
        CheckCashfunc();
        Menupage.Playbuttonsound();
    }
    
    public static void Initializedata()//set playerpref first time if all gunsare locked
    {

        // Defaults are written only for missing keys, so calling this on every launch keeps saved
        // progress. A new save starts with only the first weapon unlocked, 0 cash, 1 mission,
        // sensitivity 5 and 100 trophies.
        if (!PlayerPrefs.HasKey(Gunsunlocked))
        {
            PlayerPrefs.SetString(Gunsunlocked, "100000000000000000000000000000000000000");
        }
        if (!PlayerPrefs.HasKey(Totalcash))
        {
            PlayerPrefs.SetInt(Totalcash, 0);
        }
        if (!PlayerPrefs.HasKey(Totalmissionsunlocked))
        {
            PlayerPrefs.SetInt(Totalmissionsunlocked, 1);//1
        }
        if (!PlayerPrefs.HasKey(Sensitivityvalue))
        {
            PlayerPrefs.SetInt(Sensitivityvalue, 5);
        }
        if (!PlayerPrefs.HasKey(TotalTrophies))
        {
            PlayerPrefs.SetInt(TotalTrophies, 100);
        }
    }
    void CheckCashfunc()
    {
        Availablecahtext.text = CheckCash().ToString();
    }
    public static void Unlockbikenow(int indexvalue)//unlock a weapon
    {
        // The whole unlock string is rewritten with a '1' at indexvalue; an index past the
        // string's end throws.
        char[] Numchar = PlayerPrefs.GetString(Gunsunlocked).ToCharArray();
        Numchar[indexvalue] = '1';
        PlayerPrefs.SetString(Gunsunlocked, new string(Numchar));
    }
    public static void Addcash(int Cashvalue)//add cash
    {
        // Addcash and Deductcash read the saved total, adjust it and write it back with no
        // clamping, so Deductcash can leave a negative balance if no cash check comes first.
        PlayerPrefs.SetInt(Totalcash, PlayerPrefs.GetInt(Totalcash) + Cashvalue);
    }
    public static void Deductcash(int Cashvalue)//deduct cash
    {
        PlayerPrefs.SetInt(Totalcash, PlayerPrefs.GetInt(Totalcash) - Cashvalue);
    }
    public static int CheckCash()//check avilable cash
    {
        return PlayerPrefs.GetInt(Totalcash);
    }
    public static int CheckTrophies()//check avilable trophies
    {
        return PlayerPrefs.GetInt(TotalTrophies);
    }
    #endregion
    #region Image references
    Color col;
    #endregion

}
