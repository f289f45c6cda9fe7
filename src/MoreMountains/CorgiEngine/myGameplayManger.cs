using UnityEngine;
using UnityEngine.UI;

namespace MoreMountains.CorgiEngine
{
    public class myGameplayManger : MonoBehaviour
    {
        // Each level has its own, so the newest always takes over.
        public static myGameplayManger instance;

        public int playerStar;

        public Text WinPointText;
        public Text winStarText;

        void Awake()
        {
            instance = this;
        }
    }
}
