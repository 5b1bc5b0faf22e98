using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu page, shown at start. Awake registers the shared instance and writes the first start's
/// saved progress.
/// </summary>
public class Menupage : MonoBehaviour
{
    #region instance variables
    public static Menupage Obj;
    public Animator Setanim;//set page animator
    public static bool IsSolomode;//set by the mode selection page
    public static int Zoneselected;
    public Image Bgimage;//menu background
    public Sprite Upgradebg, Levelsbg;
    public Image Bganimimage;//animated background
    public AudioSource AudiosourceMenu, Selectionaudiosource;
    public AudioSource Buttonsound;
    public GameObject Loadingset;//loading screen
    public GameObject Fadeobj;
    #endregion
    #region initialize
    /// <summary>
    /// Runs before any Start. Obj must be set before other pages call the static helpers below.
    /// </summary>
    void Awake()
    {
        Obj = this;
        Upgradepage.Initializedata();
    }
    #endregion
    #region External calls
    /// <summary>
    /// Undoes the music swap made when a selection page opens.
    /// </summary>
    public void Menupageup()//Show menu again
    {
        gameObject.SetActive(true);
        Setanim.SetTrigger("Setin");
        AudiosourceMenu.mute = false;
        Selectionaudiosource.mute = true;
    }
    public void BganimStatus(bool Status, Color Colorvalue)//animated background on or off
    {
        Bganimimage.gameObject.SetActive(Status);
        Bganimimage.color = Colorvalue;
    }
    public static void Playbuttonsound()
    {
        Obj.Buttonsound.Play();
    }
    /// <summary>
    /// The fade lasts one game second. A second call while it is shown queues another Hidefade, and
    /// the earlier one still hides it on time.
    /// </summary>
    public static void Showfadeobj()
    {
        Obj.Fadeobj.SetActive(true);
        // Called by name, so renaming Hidefade silently stops the fade from hiding.
        Obj.Invoke("Hidefade", 1f);
    }
    void Hidefade()
    {
        Fadeobj.SetActive(false);
    }
    #endregion
}
