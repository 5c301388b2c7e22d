// Stand-in for the DOTween tween engine (DG.Tweening): nothing is animated; DOPlay records and
// prints that the object's tween played.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        /// <summary>How many times the tween has played.</summary>
        public int played;

        public void DOPlay()
        {
            played++;
            Console.WriteLine("tween: " + gameObject.name + " played (" + played + ")");
        }
    }
}
