// Stand-in for the game's ad and in-app purchase manager: it shows no ads and sells nothing, so
// every purchase answers unpaid. It prints one line for each call.
using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public static AdManager instance;
    public enum PageType { Upgrade, LvlSelection }

    void Awake()
    {
        instance = this;
    }
    public void RunActions(PageType page, int level, int extra)
    {
        Debug.Show("AdManager", page + " opened (level " + level + "), no ad shown");
    }
    public void BuyItem(int item, bool consumable, Action<bool> callback)
    {
        Debug.Show("AdManager", "item " + item + " asked for, answered unpaid");
        callback?.Invoke(false);
    }
}
