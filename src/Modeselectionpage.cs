/*
 * Mode selection popup, hidden by its own Awake until Modeselectionup shows it. A mode click
 * stores solo or team in Menupage.IsSolomode, plays Setout, shows the menu fade and hides this
 * page a second later, while the upgrade page reopens after 0.15 s.
 */
using UnityEngine;

public class Modeselectionpage : MonoBehaviour
{
    #region instance variables
    public static Modeselectionpage Obj;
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
    public void Modeselectionup()//Show mode selection
    {
        gameObject.SetActive(true);
        Setanim.SetTrigger("Setin");
    }
    public void Modeclicked(int Number)//1 is solo, any other is team
    {
        // Only 1 means solo; 0, 2 or any other number selects team.
        Menupage.IsSolomode = Number == 1;
        Setanim.SetTrigger("Setout");
        Closepopup();
        Upgradepage.Obj.Invoke("Upgradeup", 0.15f);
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
