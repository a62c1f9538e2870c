/*
 * A behaviour with no logic, only a static IsSceduled flag that starts false.
 */
using UnityEngine;

public class PlayReadyPopupHandler : MonoBehaviour
{
    public static bool IsSceduled = false;
}
