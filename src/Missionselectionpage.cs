/*
 * Mission selection page, hidden by its own Awake so it starts unseen; Missionselectionup shows it
 * and plays its Setin trigger.
 */
using UnityEngine;

public class Missionselectionpage : MonoBehaviour
{
    #region instance variables
    public static Missionselectionpage Obj;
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
    public void Missionselectionup()//Show mission selection
    {
        gameObject.SetActive(true);
        Setanim.SetTrigger("Setin");
    }
    #endregion
}
