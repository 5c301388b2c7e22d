/*
 * Calls ReklamScript.BannerGoster each time this object becomes enabled.
 */
using UnityEngine;

public class menucanvasenable : MonoBehaviour
{
    private void OnEnable() {
        ReklamScript.BannerGoster();
    }
}
