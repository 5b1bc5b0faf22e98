/*
 * Runs the zone selection screen. Opening it shows the cash and trophy totals from Upgradepage,
 * the levels background and a loading overlay for six seconds. Clicking a zone spends trophies and
 * loads that zone's scene. Its other buttons close this page and open another one through that
 * page's static Obj after a short delay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

public class Zoneselectionpage : MonoBehaviour
{
    #region instance variables
    public static Zoneselectionpage Obj;
    public Animator Setanim;//set page animator
    public GameObject Levelscontainer;//container of levels for free
    public GameObject Unlockallchallenges;
    public List<GameObject> Totallocks = new List<GameObject>();
    public List<GameObject> Totalunlocks = new List<GameObject>();
    public Scrollbar _scrollrectref;
    public GameObject dataloading;
    public Color Colorvalue;
    public Text Availablecash;
    public Text Availabletrophies;

    /// <summary>
    /// Zone prices, indexed by zone number minus one; a tenth of the price is taken from the trophy
    /// total.
    /// </summary>
    int[] Zonepricevalues = new int[] { 0, 100, 200 };
    #endregion



    #region initialize
    void Awake()
    {
        Obj = this;
        gameObject.SetActive(false);
    }
    void OnEnable()
    {
    }

    #endregion

    #region External calls

    public void Zoneselectionup()//Show LevelsPageNow
    {
        dataloading.SetActive(true);
        // offdatapage hides the loading overlay six seconds after the page opens.
        Invoke("offdatapage", 6f);
        Menupage.Obj.Bgimage.gameObject.SetActive(true);
        Menupage.Obj.Bgimage.sprite = Menupage.Obj.Levelsbg;
        gameObject.SetActive(true);
        Setanim.SetTrigger("Setin");
        Menupage.Obj.AudiosourceMenu.mute = true;
        Menupage.Obj.Selectionaudiosource.mute = false;
        Availablecash.text = Upgradepage.CheckCash().ToString();
        Availabletrophies.text = Upgradepage.CheckTrophies().ToString();
        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.LvlSelection, UIcontrol.Levelselected, 0);
        }
    }

    void offdatapage()
    {
        dataloading.SetActive(false);
    }

    public void CheckAllLevels()
    {
    }
    public void ZoneselectionDown()//Hide LevelsPageNow
    {
        Setanim.SetTrigger("Setout");
        Closepopup();
    }
    #endregion

    #region Internal calls
    public void Zoneclicked(int Number)//To call when a level is clicked
    {
        Menupage.Zoneselected = Number;
        // Number is 1-based. Zone 3 costs 200 / 10 = 20 trophies and loads scene "Theme3", zone 1
        // costs nothing, and a number outside 1 to 3 throws before any scene loads. The deduction
        // is not checked against the current balance.
        PlayerPrefs.SetInt(Upgradepage.TotalTrophies, PlayerPrefs.GetInt(Upgradepage.TotalTrophies) - (Zonepricevalues[Number - 1] / 10));
        Menupage.Obj.Loadingset.SetActive(true);

        SceneManager.LoadScene("Theme" + Menupage.Zoneselected);
        Menupage.Playbuttonsound();
    }
    public void Loadinappnow()//Load shop in app
    {
        AdManager.instance.BuyItem(2, true, null);

        Menupage.Playbuttonsound();
    }
    public void ShowUpgradepage()//Show upgrade gunes
    {
        ZoneselectionDown();
        Upgradepage.Obj.Invoke("Upgradeup", 0.15f);
        Menupage.Playbuttonsound();
    }
    public void ShowMenunow()//Show menu
    {
        ZoneselectionDown();
        Menupage.Obj.Invoke("Menupageup", 0.15f);
        Menupage.Playbuttonsound();
    }
    public void Showmodenow()//Show mode selection
    {
        ZoneselectionDown();
        // Mode selection opens after 0.5 s, while the other pages here open after 0.15 s.
        Modeselectionpage.Obj.Invoke("Modeselectionup", 0.5f);
        Menupage.Playbuttonsound();
    }
    public void ShoTeamselectionnow()//Show teampage
    {
        ZoneselectionDown();
        Teamselectionpage.Obj.Invoke("TeamselectionUp", 0.15f);
        Menupage.Playbuttonsound();
    }

    public void Closepopup()
    {
        Menupage.Showfadeobj();
        Invoke("Disablenow", 1f);
    }
    void Disablenow()
    {
        gameObject.SetActive(false);
    }
    public void ShowStorenow()
    {
        // Clearing IsFromeUpgrade makes the store return to zone selection, unless
        // IsFromTeamselection is still set.
        Storepage.IsFromeUpgrade = false;
        ZoneselectionDown();
        Storepage.Obj.Invoke("Storeup", 0.15f);
        Menupage.Playbuttonsound();
    }
    #endregion


}
