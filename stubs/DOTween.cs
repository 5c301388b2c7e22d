// Stand-in for the DOTween tween engine (DG.Tweening): nothing is animated; DOPlay prints that
// the object's tween played.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public void DOPlay() => Console.WriteLine("tween: " + gameObject.name + " played");
    }
}
