/*
 * When a Player-tagged collider enters its trigger, the pickup plays its effect and animation,
 * adds a star to the gameplay manager, broadcasts a points event and removes itself after two
 * seconds; Start must have cached the Animator first.
 */
using MoreMountains.Tools;
using UnityEngine;

namespace MoreMountains.CorgiEngine
{
    public class myCoinPick : MonoBehaviour
    {
        Animator anim;
        public GameObject collectParticaleFx;


        public AudioClip PickSfx;


        private int PointsWhenDestroyed = 250;


        // Start is called before the first frame update
        void Start()
        {   
            
            anim = GetComponent<Animator>();
        }

        // Update is called once per frame
        void Update()
        {
            
        }


         void OnTriggerEnter2D(Collider2D coll)
        {
            if (coll.gameObject.tag == "Player")
            {
                
                collectParticaleFx.SetActive(true);
                // Disabling the collider stops further trigger calls during the two-second delay,
                // so one pickup is counted once.
                gameObject.GetComponent<Collider2D>().enabled =false;
                myGameplayManger.instance.playerStar += 1;
                anim.Play("StarPickupAnim");
                if (PointsWhenDestroyed != 0)
                {
                    MMEventManager.TriggerEvent(new CorgiEnginePointsEvent(PointsMethods.Add, PointsWhenDestroyed));          
                }


                if (PickSfx!=null)
                {
                    SoundManager.Instance.PlaySound(PickSfx,transform.position, false);
                }


                // The delay keeps the object alive while the animation and particles play.
                Destroy(gameObject,2);

            }

        }
    }
}
