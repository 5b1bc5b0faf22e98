/*
 * Drives the store panel, which shows the cash balance kept by Upgradepage. Other pages set
 * IsFromeUpgrade or IsFromTeamselection before opening it through the static Obj. Its back action
 * reopens whichever page opened it and then clears both flags. Closing plays the out animation and
 * deactivates the panel one second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Storepage : MonoBehaviour {

    #region instance variables
    public static Storepage Obj;
    public Animator Setanim;//set page animator
    public static bool IsMute;//for sound
    public Text Availablecashtext;
    public static bool IsFromeUpgrade;//is from upgradetype page
    public static bool IsFromTeamselection;
    public Animator[] Allbuttonanims;
    public GameObject[] Allbuttonobjs;
    #endregion
    #region initialize
    void Awake()
    {
        // Obj is set before the object deactivates itself, so other pages can reach this panel
        // while it is hidden.
        Obj = this;
        gameObject.SetActive(false);
    }
    // Use this for initialization
    void Start()
    {

    }
    #endregion
    #region External calls
    public void Storeup()//Show store now
    {
        gameObject.SetActive(true);
        Setanim.SetTrigger("Setin");
        CheckCash();
        for (int i = 0; i < Allbuttonanims.Length; i++)
        {
            Allbuttonanims[i].enabled = false;
        }
        for (int j = 0; j < 2; j++)
        {
            int ii = Random.Range(0, Allbuttonanims.Length);
            if (Allbuttonobjs[ii].activeSelf == false)
            {
            }
        }
    }
    public void StoreDown()//Hide store now
    {
        Setanim.SetTrigger("Setout");
        Closepopup();
    }
    /// <summary>
    /// IsFromeUpgrade is checked before IsFromTeamselection, and with neither flag set zone
    /// selection reopens. Both flags are reset afterwards, so the next store visit returns to zone
    /// selection unless its caller sets a flag again.
    /// </summary>
    public void Showupgradenow()//Show upgrade
    {
        StoreDown();
        if (IsFromeUpgrade)
        {
            Upgradepage.Obj.Invoke("Upgradeup", 0.15f);
        }
        else if (IsFromTeamselection)
        {
            Teamselectionpage.Obj.Invoke("TeamselectionUp",0.15f);
        }else
        {
            Zoneselectionpage.Obj.Invoke("Zoneselectionup",0.15f);
        }
        IsFromeUpgrade = false;
        IsFromTeamselection = false;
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
    public void CheckCash()
    {
        Availablecashtext.text = Upgradepage.CheckCash().ToString();
    }
    #endregion
}
