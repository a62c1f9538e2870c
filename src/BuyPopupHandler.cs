/*
 * A behaviour with no logic, only a static IsSceduled flag that starts false.
 */
using UnityEngine;

public class BuyPopupHandler : MonoBehaviour
{
    public static bool IsSceduled = false;
}
