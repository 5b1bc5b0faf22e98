using UnityEngine;

/// <summary>
/// Holds one static field and no behaviour.
/// </summary>
public class UIcontrol : MonoBehaviour
{
    public static int Levelselected;//level passed to the ad manager
}
