/*
 * Xunit tests that drive the pages as a player would and check both object state and printed
 * lines. The constructor clears saved progress and the statics that outlive a scene, loads a fresh
 * scene, and only then captures console output. Click runs one action, then runs the engine for at
 * least a second and until every pending Invoke has fired, so delayed page changes are finished
 * before the asserts.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads the menu scene as the example does, on cleared PlayerPrefs, and reads what a
/// player would see. One class, so the tests run one at a time: the pages share statics.
/// </summary>
public class MenuTests
{
    readonly StringWriter seen = new StringWriter();

    public MenuTests()
    {
        // Cleared before loading so that Menupage's Awake finds no keys and writes the first-start
        // defaults; this also rewrites PlayerPrefs.txt in the working directory.
        PlayerPrefs.DeleteAll();
        // Static state survives Menuscene.Load, so without this the weapon index, mode and
        // store-return flags from an earlier test would carry over.
        Upgradepage.Gunindexvalue = 0;
        Menupage.IsSolomode = false;
        Storepage.IsFromeUpgrade = Storepage.IsFromTeamselection = false;
        Menuscene.Load();
        // Captured after Load, so the Awake and Start output, which prints on every load after the
        // first, stays out of what the test reads.
        Console.SetOut(seen);
    }

    static void Click(Action click)
    {
        click();
        // One second covers the 0.15 s page openings and the 1 s hides, and Run keeps going while
        // any Invoke is still pending.
        Engine.Run(1f);
    }

    static bool Shown(MonoBehaviour page) => page.gameObject.activeSelf;

    [Fact]
    public void OpeningUpgradeShowsSelectedWeaponAndSwapsMusic()
    {
        Click(Upgradepage.Obj.Upgradeup);
        var page = Upgradepage.Obj;
        Assert.True(Shown(page) && page.Upgradecam.activeSelf && page.Allweapons.activeSelf && page.Playbutton.activeSelf);
        Assert.False(page.Buytbutton.activeSelf);
        // These are the index 0 stats from Menuscene (power 50, damage 5, bullets 10), and cash is
        // 0 because the prefs were cleared.
        Assert.Equal(new[] { "50", "5", "10", "0" }, new[] { page.Assignpower.text, page.Assigndamage.text, page.Assignbullets.text, page.Availablecahtext.text });
        Assert.False(Menupage.Obj.Bgimage.gameObject.activeSelf);
        Assert.True(Menupage.Obj.AudiosourceMenu.mute);
        Assert.False(Menupage.Obj.Selectionaudiosource.mute);
        Assert.Contains("AdManager: Upgrade opened", seen.ToString());
    }

    [Fact]
    public void BrowsingShowsNextWeaponAndKeepsIndexBetweenOpenings()
    {
        Click(Upgradepage.Obj.Upgradeup);
        Click(Upgradepage.Obj.Nextbuttonclicked);
        Click(Upgradepage.Obj.ShowMenunow);
        Click(Upgradepage.Obj.Upgradeup);
        var page = Upgradepage.Obj;
        // Gunindexvalue is static, so the index set by Next survives closing and reopening the
        // page.
        Assert.Equal(1, Upgradepage.Gunindexvalue);
        Assert.True(page.Buytbutton.activeSelf && page.Allguns[1].activeSelf);
        // Gun 1 is locked on first start, so its price of 1 × 500 shows with the buy button, and
        // its power is 50 × 2.
        Assert.Equal(new[] { "500", "100" }, new[] { page._Pricetext.text, page.Assignpower.text });
        Assert.Contains("Gun animation: plays Rotateonce", seen.ToString());
    }

    [Fact]
    public void ArrowsDimAndIndexStopsAtBothEnds()
    {
        Click(Upgradepage.Obj.Upgradeup);
        Click(Upgradepage.Obj.Prevbuttonclicked);
        // Prev at index 0 leaves the index at 0, and an arrow at its end is dimmed to alpha 0.5.
        Assert.Equal(0, Upgradepage.Gunindexvalue);
        Assert.Equal((0.5f, 1f), (Upgradepage.Obj.Previousbutton.color.a, Upgradepage.Obj.Nextbutton.color.a));
        // 35 clicks, more than the 29 steps to the last index, check that Next stops at
        // Weaponcount − 1; the clicks are called directly, without running frames.
        for (int i = 0; i < 35; i++) Upgradepage.Obj.Nextbuttonclicked();
        Assert.Equal(29, Upgradepage.Gunindexvalue);
        Assert.Equal((1f, 0.5f), (Upgradepage.Obj.Previousbutton.color.a, Upgradepage.Obj.Nextbutton.color.a));
    }

    [Fact]
    public void CameraEasesTowardSelectedWeapon()
    {
        Click(Upgradepage.Obj.Upgradeup);
        Upgradepage.Obj.Nextbuttonclicked();
        Upgradepage.Obj.Nextbuttonclicked();
        // 0.1 s is about six 1/60 s frames, so the camera is read partway; 2 s more lets it settle
        // on x 4 for index 2.
        Engine.Run(0.1f);
        float partway = Upgradepage.Obj.Camparentobj.position.x;
        Engine.Run(2f);
        Assert.InRange(partway, 0.5f, 3.5f);
        Assert.Equal(4f, Upgradepage.Obj.Camparentobj.position.x, 0.01f);
    }

    [Fact]
    public void BuyingOneShortAsksForInAppItemThenExactlyThePriceUnlocksAndDeducts()
    {
        // 499 is one short of gun 1's price of 500, so the purchase turns to AdManager item 1,
        // which the stub answers unpaid, and cash stays at 499.
        Upgradepage.Addcash(499);
        Click(Upgradepage.Obj.Upgradeup);
        Click(Upgradepage.Obj.Nextbuttonclicked);
        Click(Upgradepage.Obj.Purchasegunnow);
        Assert.True(Upgradepage.Obj.Buytbutton.activeSelf);
        Assert.Equal(499, Upgradepage.CheckCash());
        Assert.Contains("AdManager: item 1 asked for, answered unpaid", seen.ToString());
        // Cash is now exactly 500, so the gun is bought, cash drops to 0 and the second character
        // of the unlock string becomes 1.
        Upgradepage.Addcash(1);
        Click(Upgradepage.Obj.Purchasegunnow);
        Assert.True(Upgradepage.Obj.Playbutton.activeSelf);
        Assert.Equal("0", Upgradepage.Obj.Availablecahtext.text);
        Assert.StartsWith("11", PlayerPrefs.GetString(Upgradepage.Gunsunlocked));
    }

    [Fact]
    public void PlayInTeamModeOpensZoneSelection()
    {
        Click(Upgradepage.Obj.Upgradeup);
        // IsSolomode was reset to false, so Play leads to zone selection rather than missions.
        Click(Upgradepage.Obj.Playbuttonclicked);
        Assert.True(Shown(Zoneselectionpage.Obj));
        Assert.False(Shown(Upgradepage.Obj) || Shown(Missionselectionpage.Obj));
    }

    [Fact]
    public void SoloChosenInModeSelectionMakesPlayOpenMissions()
    {
        Click(Upgradepage.Obj.Upgradeup);
        Click(Upgradepage.Obj.ShowModeselectionpage);
        Assert.True(Shown(Modeselectionpage.Obj));
        // Click's run lets the upgrade page reopen at 0.15 s and this popup hide at 1 s.
        Click(() => Modeselectionpage.Obj.Modeclicked(1));
        Assert.True(Shown(Upgradepage.Obj));
        Click(Upgradepage.Obj.Playbuttonclicked);
        Assert.True(Shown(Missionselectionpage.Obj));
        Assert.False(Shown(Zoneselectionpage.Obj) || Shown(Modeselectionpage.Obj));
    }

    [Fact]
    public void UpgradeLeavesToStoreAndMenu()
    {
        Click(Upgradepage.Obj.Upgradeup);
        Click(Upgradepage.Obj.ShowStorenow);
        Assert.True(Shown(Storepage.Obj) && Storepage.IsFromeUpgrade);
        Assert.False(Shown(Upgradepage.Obj));
        Click(Upgradepage.Obj.Upgradeup);
        Click(Upgradepage.Obj.Backbuttonclicked);
        Assert.False(Shown(Upgradepage.Obj) || Menupage.Obj.AudiosourceMenu.mute);
        Assert.True(Menupage.Obj.Selectionaudiosource.mute && Menupage.Obj.Bgimage.gameObject.activeSelf);
    }

    [Fact]
    public void FirstStartWritesDefaultsAndKeepsExistingKeys()
    {
        Assert.StartsWith("10", PlayerPrefs.GetString(Upgradepage.Gunsunlocked));
        // The first-start defaults are cash 0, one mission unlocked, sensitivity 5 and 100
        // trophies.
        Assert.Equal(new[] { 0, 1, 5, 100 }, new[] { Upgradepage.Totalcash, Upgradepage.Totalmissionsunlocked, Upgradepage.Sensitivityvalue, Upgradepage.TotalTrophies }.Select(PlayerPrefs.GetInt));
        PlayerPrefs.SetInt(Upgradepage.Totalcash, 700);
        PlayerPrefs.SetString(Upgradepage.Gunsunlocked, "111");
        // A second Initializedata keeps keys that already exist rather than resetting them.
        Upgradepage.Initializedata();
        Assert.Equal((700, "111"), (Upgradepage.CheckCash(), PlayerPrefs.GetString(Upgradepage.Gunsunlocked)));
    }

    [Fact]
    public void CashTrophiesAndUnlockRules()
    {
        Upgradepage.Addcash(100);
        // Deducting more than the balance goes below zero: 100 − 300 = −200.
        Upgradepage.Deductcash(300);
        Assert.Equal(-200, Upgradepage.CheckCash());
        Assert.Equal(100, Upgradepage.CheckTrophies());
        Upgradepage.Unlockbikenow(3);
        string once = PlayerPrefs.GetString(Upgradepage.Gunsunlocked);
        // Unlocking index 3 puts a 1 at character 3, giving 1001…, and doing it again changes
        // nothing.
        Upgradepage.Unlockbikenow(3);
        Assert.StartsWith("1001", once);
        Assert.Equal(once, PlayerPrefs.GetString(Upgradepage.Gunsunlocked));
    }

    [Fact]
    public void OpeningZoneSelectionShowsLoadingForSixSeconds()
    {
        Upgradepage.Addcash(40);
        Zoneselectionpage.Obj.Zoneselectionup();
        Assert.True(Zoneselectionpage.Obj.dataloading.activeSelf);
        float start = Engine.time;
        // Run(0) still runs frames until no Invoke is left, which measures how long the loading
        // screen stays up; the 6.1 bound leaves room for the 1/60 s steps.
        Engine.Run(0f);
        Assert.InRange(Engine.time - start, 6f, 6.1f);
        Assert.False(Zoneselectionpage.Obj.dataloading.activeSelf);
        Assert.Equal(new[] { "40", "100" }, new[] { Zoneselectionpage.Obj.Availablecash.text, Zoneselectionpage.Obj.Availabletrophies.text });
        Assert.Same(Menupage.Obj.Levelsbg, Menupage.Obj.Bgimage.sprite);
        Assert.True(Menupage.Obj.AudiosourceMenu.mute);
        Assert.Contains("AdManager: LvlSelection opened", seen.ToString());
    }

    [Fact]
    public void PickingZoneSpendsTrophiesAndLoadsItsScene()
    {
        Click(() => Zoneselectionpage.Obj.Zoneclicked(3));
        // Zone 3 takes 20 of the default 100 trophies, and the stub SceneManager only prints the
        // Theme3 load.
        Assert.Equal(80, Upgradepage.CheckTrophies());
        Assert.True(Menupage.Obj.Loadingset.activeSelf);
        Assert.Contains("Scene: Theme3 would load", seen.ToString());
    }

    [Theory]
    [InlineData(0)]
    [InlineData(4)]
    public void ZoneOutsideOneToThreeThrowsBeforeAnyChange(int zone)
    {
        // Zones 0 and 4 throw before the trophies change or a scene is asked for.
        Assert.Throws<IndexOutOfRangeException>(() => Zoneselectionpage.Obj.Zoneclicked(zone));
        Assert.Equal(100, Upgradepage.CheckTrophies());
        Assert.DoesNotContain("Scene:", seen.ToString());
    }

    [Fact]
    public void InAppPurchaseAsksForItemTwo()
    {
        Click(Zoneselectionpage.Obj.Loadinappnow);
        Assert.Contains("AdManager: item 2 asked for, answered unpaid", seen.ToString());
    }

    [Fact]
    public void ZoneSelectionLeavesToEachPage()
    {
        Click(Zoneselectionpage.Obj.Zoneselectionup);
        Click(Zoneselectionpage.Obj.ShowUpgradepage);
        Assert.True(Shown(Upgradepage.Obj));
        Assert.False(Shown(Zoneselectionpage.Obj));
        Click(Zoneselectionpage.Obj.ShoTeamselectionnow);
        Assert.True(Shown(Teamselectionpage.Obj));
        Click(Zoneselectionpage.Obj.Showmodenow);
        Assert.True(Shown(Modeselectionpage.Obj));
        Click(Zoneselectionpage.Obj.ShowMenunow);
        Assert.False(Menupage.Obj.AudiosourceMenu.mute);
        // Set beforehand to show that opening the store from zone selection clears the upgrade
        // return flag.
        Storepage.IsFromeUpgrade = true;
        Click(Zoneselectionpage.Obj.ShowStorenow);
        Assert.True(Shown(Storepage.Obj));
        Assert.False(Storepage.IsFromeUpgrade);
    }

    [Fact]
    public void OpeningStoreShowsCashAndStopsButtonAnimators()
    {
        Upgradepage.Addcash(250);
        Click(Storepage.Obj.Storeup);
        Assert.True(Shown(Storepage.Obj));
        Assert.Equal("250", Storepage.Obj.Availablecashtext.text);
        Assert.All(Storepage.Obj.Allbuttonanims, anim => Assert.False(anim.enabled));
    }

    [Fact]
    public void StoreGoesBackToThePageThatOpenedIt()
    {
        Click(Upgradepage.Obj.ShowStorenow);
        // When the store was opened from the upgrade page, its back button returns there.
        Click(Storepage.Obj.Showupgradenow);
        Assert.True(Shown(Upgradepage.Obj));
        Click(Teamselectionpage.Obj.ShowStorenow);
        Assert.True(Storepage.IsFromTeamselection);
        // When opened from team selection, the store returns there and clears both return flags.
        Click(Storepage.Obj.Showupgradenow);
        Assert.True(Shown(Teamselectionpage.Obj));
        Assert.False(Storepage.IsFromeUpgrade || Storepage.IsFromTeamselection);
        Click(Storepage.Obj.Storeup);
        // With neither flag set, back leads to zone selection.
        Click(Storepage.Obj.Showupgradenow);
        Assert.True(Shown(Zoneselectionpage.Obj));
        Assert.False(Shown(Storepage.Obj));
        Assert.Contains("Click sound: plays", seen.ToString());
        Assert.Contains("Fade: shown", seen.ToString());
    }
}
