/*
 * Calls ReklamScript.BannerGizle each time this object becomes enabled.
 */
using UnityEngine;

public class lbpanelenabled : MonoBehaviour
{

    //Faydalı
    private void OnEnable() {
        ReklamScript.BannerGizle();
    }
}
