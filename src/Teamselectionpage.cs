/*
 * Team selection popup, hidden by its own Awake until TeamselectionUp shows it. Closing plays
 * Setout, shows the menu fade and hides the page one second later. ShowStorenow closes it, marks
 * Storepage.IsFromTeamselection so the store leads back here, and opens the store 0.15 s later
 * with a click sound.
 */
using UnityEngine;

public class Teamselectionpage : MonoBehaviour
{
    #region instance variables
    public static Teamselectionpage Obj;
    public Animator Setanim;//set page animator
    #endregion
    #region initialize
    void Awake()
    {
        Obj = this;
        gameObject.SetActive(false);
    }
    #endregion
    #region External calls
    public void TeamselectionUp()//Show team selection
    {
        gameObject.SetActive(true);
        Setanim.SetTrigger("Setin");
    }
    public void TeamselectionDown()//Hide team selection
    {
        Setanim.SetTrigger("Setout");
        Closepopup();
    }
    public void ShowStorenow()
    {
        TeamselectionDown();
        Storepage.IsFromTeamselection = true;
        Storepage.Obj.Invoke("Storeup", 0.15f);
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
    #endregion
}
