/*
 * Builds the menu scene in code and starts it. Each page is a GameObject with its page component
 * and an Animator stored in the page's Setanim field. Its inspector fields get newly made objects,
 * and the engine prints each object's name whenever that object changes. Every field is filled
 * before Engine.Load, because the Awake and Start calls made there already read them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu scene as Unity would load it: a GameObject for each page, its inspector fields filled
/// with named objects, then Awake and Start.
/// </summary>
public static class Menuscene
{
    /// <summary>
    /// One count sizes the price list, the stat list and the gun list, so a weapon index runs from
    /// 0 to 29.
    /// </summary>
    public const int Weaponcount = 30;

    static T Make<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static T Page<T>(string name) where T : MonoBehaviour, new()
    {
        T page = Make<T>(name);
        // The field is looked up by name, so a page type with no public field called Setanim gets
        // null from GetField and throws NullReferenceException here.
        typeof(T).GetField("Setanim").SetValue(page, page.gameObject.AddComponent<Animator>());
        return page;
    }

    public static void Load()
    {
        Menupage menu = Page<Menupage>("Menupage");
        menu.Bgimage = Make<Image>("Menu background");
        menu.Upgradebg = new Sprite { name = "Upgradebg" };
        menu.Levelsbg = new Sprite { name = "Levelsbg" };
        menu.Bganimimage = Make<Image>("Animated background");
        menu.AudiosourceMenu = Make<AudioSource>("Menu music");
        menu.Selectionaudiosource = Make<AudioSource>("Selection music");
        // Starts muted so that only the menu music is on until a page swaps the two.
        menu.Selectionaudiosource.mute = true;
        menu.Buttonsound = Make<AudioSource>("Click sound");
        menu.Loadingset = new GameObject("Loading screen");
        menu.Loadingset.SetActive(false);
        menu.Fadeobj = new GameObject("Fade");
        menu.Fadeobj.SetActive(false);

        Upgradepage upgrade = Page<Upgradepage>("Upgradepage");
        upgrade.Upgradecam = new GameObject("Upgrade camera");
        upgrade.Buytbutton = new GameObject("Buy button");
        upgrade.Playbutton = new GameObject("Play button");
        upgrade._Pricetext = Make<Text>("Price");
        upgrade.Availablecahtext = Make<Text>("Upgrade cash");
        upgrade.Allweapons = new GameObject("Weapons");
        upgrade.Assignpower = Make<Text>("Power");
        upgrade.Assigndamage = Make<Text>("Damage");
        upgrade.Assignbullets = Make<Text>("Bullets");
        upgrade.Nextbutton = Make<Image>("Next arrow");
        upgrade.Previousbutton = Make<Image>("Previous arrow");
        upgrade.Camparentobj = new GameObject("Camera rig").transform;
        upgrade.Colorvalue = new Color(0.2f, 0.4f, 0.8f, 1f);
        upgrade.Gunanim = Make<Animator>("Gun animation");
        // Gun 0 is free and each later gun costs 500 more: gun 1 costs 500 and gun 29 costs 14500.
        upgrade.Gunprices = Enumerable.Range(0, Weaponcount).Select(i => i * 500).ToArray();
        // Index i gives power 50(i+1), damage 5(i+1) and bullets 10+4i, so index 0 is 50, 5, 10
        // and index 1 is 100, 10, 14.
        upgrade.UpgradeWeapons = Enumerable.Range(0, Weaponcount)
            .Select(i => new Upgradepage.Weapons { Powervalue = 50 * (i + 1), Damage = 5 * (i + 1), Bullets = 10 + 4 * i }).ToArray();
        // Names run from Gun 1 to Gun 30, one above the list index, so Allguns[1] is named Gun 2.
        upgrade.Allguns = Enumerable.Range(1, Weaponcount).Select(i => new GameObject("Gun " + i)).ToList();
        upgrade.Allguns.ForEach(gun => gun.SetActive(false));

        Zoneselectionpage zones = Page<Zoneselectionpage>("Zoneselectionpage");
        zones.dataloading = new GameObject("Data loading");
        zones.dataloading.SetActive(false);
        zones.Availablecash = Make<Text>("Zone cash");
        zones.Availabletrophies = Make<Text>("Zone trophies");

        Storepage store = Page<Storepage>("Storepage");
        store.Availablecashtext = Make<Text>("Store cash");
        store.Allbuttonanims = Enumerable.Range(1, 3).Select(i => Make<Animator>("Store button " + i)).ToArray();
        store.Allbuttonobjs = store.Allbuttonanims.Select(anim => anim.gameObject).ToArray();

        // Behaviours are collected in this argument order, so Menupage's Awake runs
        // Upgradepage.Initializedata before any other page wakes. The mission, mode and team pages
        // hide themselves in Awake, so they get no Start.
        Engine.Load(menu.gameObject, upgrade.gameObject, zones.gameObject, store.gameObject,
            Page<Teamselectionpage>("Teamselectionpage").gameObject, Page<Modeselectionpage>("Modeselectionpage").gameObject,
            Page<Missionselectionpage>("Missionselectionpage").gameObject, Make<AdManager>("AdManager").gameObject);
    }
}
