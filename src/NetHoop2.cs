/*
 * Marks the target basket's shot as not perfect when the ball's trigger touches this collider. It
 * finds the sibling net under the net container and calls setIsPerfect(false); the select basket
 * is ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NetHoop2 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
    void OnCollisionEnter2D(Collision2D collision)
    {

    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name == "Ball Trigger")
        {
            GameObject parentObj = gameObject.transform.parent.gameObject;
            if (parentObj.name == Constant.BasketTargetName)
            {
                GameObject netContainer = parentObj.transform.Find(Constant.Objname_NetContainer).gameObject;
                GameObject net = netContainer.transform.Find(Constant.Objname_Net).gameObject;
                NetCollision netCollision = net.GetComponent<NetCollision>();
                // NetCollision passes this to ScoreManager, so the later net entry scores as a
                // normal basket.
                netCollision.setIsPerfect(false);
            }
            else if (parentObj.name == Constant.BasketSelectName)
            {
            }
        }
    }
}
