/*
 * Calls GameManager's BallCollisNetTarget when the ball's trigger enters this collider under the
 * target basket and ignores other baskets; expects the hierarchy basket > net container > this
 * object.
 */
using UnityEngine;

public class NetSeparator : MonoBehaviour
{
    private GameManager managerScript;
    void Start()
    {

        managerScript = GameObject.Find(Constant.SC_GameManager).GetComponent<GameManager>();

    }

    void OnCollisionEnter2D(Collision2D collision)
    {

    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name == "Ball Trigger")
        {
            GameObject netContainer = gameObject.transform.parent.gameObject;
            GameObject basket = netContainer.transform.parent.gameObject;
            if (basket.name == Constant.BasketTargetName)
            {
                managerScript.BallCollisNetTarget();
            }
        }
    }
}
