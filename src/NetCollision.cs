/*
 * Handles the ball entering a basket net by stopping the ball's physics, scoring the entry and
 * animating the result. In the target basket it scores a perfect or normal shot and keeps a
 * perfect streak in the "number_perfect" preference. It also hides the shield and flags the basket
 * for straightening, after which Update pulls the ball to the net center. In the selectable basket
 * it only marks the basket selected and pulls the ball in.
 */
using UnityEngine;

public class NetCollision : MonoBehaviour
{
    private Animation animationNet;
    private Animation animSmallCircle;
    private Animation animBigCircle;
    private Animation animPerfect;
    private Animation scoreAnim;
    /// <summary>
    /// Starts true; NetHoop2 sets it false through setIsPerfect. It decides whether a target-basket
    /// entry scores as perfect.
    /// </summary>
    public bool isPerfect = true;
    private bool isBallMoving;
    private bool isRotating;
    private Vector3 centerPos;
    private GameManager managerScript;
    private GameObject scoreText;
    private GameObject scoreNumber;
    private ScoreManager scoreManager;
    private GameObject netContainer;
    private GameObject basket;
    private GameObject netCenterObj;
    public Sprite[] scoreImage;
    private GameObject perfectText;
    private GameObject perfectNumber;
    private SoundManager soundManagerScript;
    private int perfectCount;

    // Use this for initialization
    void Start()
    {
        animationNet = gameObject.GetComponent<Animation>();
        // Expects the hierarchy basket > net container > this net; the circle, perfect and score
        // objects sit beside this net under the container.
        netContainer = gameObject.transform.parent.gameObject;
        basket = netContainer.transform.parent.gameObject;
        GameObject parentObj = gameObject.transform.parent.gameObject;
        animSmallCircle = parentObj.transform.Find(Constant.Objname_SmallCircle).gameObject.GetComponent<Animation>();
        animBigCircle = parentObj.transform.Find(Constant.Objname_BigCircle).gameObject.GetComponent<Animation>();
        animPerfect = parentObj.transform.Find(Constant.Objname_Perfect).gameObject.GetComponent<Animation>();
        netCenterObj = transform.Find(Constant.Objname_NetCenter).gameObject;
        scoreText = parentObj.transform.Find(Constant.Objname_Score).gameObject;
        scoreNumber = scoreText.transform.Find("number").gameObject;
        scoreAnim = scoreText.GetComponent<Animation>();
        managerScript = GameObject.Find(Constant.SC_GameManager).GetComponent<GameManager>();
        scoreManager = GameObject.Find(Constant.SC_ScoreManager).GetComponent<ScoreManager>();
        soundManagerScript = GameObject.Find("SoundManager").GetComponent<SoundManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isBallMoving)
        {
            moveBallToCenter();
        }
        if (isRotating)
        {
            // Straightening ends once the quaternion z component reads exactly 0, and the ball
            // pull then takes over.
            if (basket.transform.rotation.z == 0)
            {
                isRotating = false;
                isBallMoving = true;
            }
            else
            {
                rotateToZ0();
            }
        }
    }

    /**
   *  Chinh ro ve vi tri ban dau cua no
   ***/

    void rotateToZ0()
    {
        // Only the quaternion's z component is set to zero; x, y and w are left untouched before
        // it is written back as the local rotation.
        Quaternion newRo = basket.transform.localRotation;
        newRo.z *= 0;
        basket.transform.localRotation = newRo;
    }

    public void stopMove()
    {
        isBallMoving = false;
    }
    /**
     * Keo bong vao giua luoi ro
     * 
     * */
    void moveBallToCenter()
    {
        // The net center is read again on each call, so the ball follows a basket that is still
        // moving.
        centerPos = netCenterObj.transform.position;
        Vector3 netPos = gameObject.transform.position;
        managerScript.setBallCurrentPos(netPos);
        GameObject ball = GameObject.Find(Constant.Objname_Ball);
        // At 100 units per second and 0.02 s per frame the ball steps 2 units. MoveTowards returns
        // the target exactly once the ball is within one step, which lets the exact zero check
        // below end the pull.
        ball.transform.position = Vector3.MoveTowards(ball.transform.position, centerPos, 100 * Time.deltaTime);
        float distance = Vector3.Distance(ball.transform.position, centerPos);
        if (distance == 0)
        {
            isBallMoving = false;
        }
        ball.GetComponent<Rigidbody2D>().angularVelocity = 0;
    }
    void OnCollisionEnter2D(Collision2D collision)
    {

    }

    public void setIsPerfect(bool isPerfectFromHoop2)
    {

        isPerfect = isPerfectFromHoop2;
        scoreManager.setIsPerfect(isPerfect);
    }

    void ScoreUp()
    {
        scoreText.SetActive(true);
        scoreManager.ScoreUp(isPerfect, 1);
        if (!scoreAnim.isPlaying)
        {
            scoreAnim.Play("ScorePlus");
        }
    }

    void ScoreUpPerfect()
    {
        // Default 1 is only a fallback, because OnTriggerEnter2D writes the incremented streak
        // before calling this. The streak is capped at 9 and used as a 1-based sprite index, so
        // scoreImage needs nine sprites. A stored 3 shows sprite 2 and passes 3 to ScoreUp; a
        // stored 12 shows sprite 8 and passes 9.
        int perfectCount = PlayerPrefs.HasKey("number_perfect") ? PlayerPrefs.GetInt("number_perfect") : 1;
        Debug.Log("ScoreUpPerfect =" + perfectCount);
        if (perfectCount > 9)
        {
            perfectCount = 9;
        }
        scoreNumber.GetComponent<SpriteRenderer>().sprite = scoreImage[(perfectCount - 1)];
        scoreManager.ScoreUp(isPerfect, perfectCount);

        scoreText.SetActive(true);
        if (!scoreAnim.isPlaying)
        {
            scoreAnim.Play("ScorePlus");
        }

    }
    /***
    *Add va hien thi animation cua bong
    * */
    void playPerfectAnimation()
    {

        GameObject parentObj = gameObject.transform.parent.gameObject;
        GameObject bigCircle = parentObj.transform.Find(Constant.Objname_BigCircle).gameObject;
        bigCircle.SetActive(true);
        if (!animBigCircle.isPlaying)
        {
            animBigCircle.Play("BigCircleAnim");
        }

        GameObject perfectScore = parentObj.transform.Find(Constant.Objname_Perfect).gameObject;
        // This is the same capped streak lookup as in ScoreUpPerfect, so the perfect label and the
        // score label show the same digit sprite.
        int perfectCount = PlayerPrefs.HasKey("number_perfect") ? PlayerPrefs.GetInt("number_perfect") : 1;
        if (perfectCount > 9)
        {
            perfectCount = 9;
        }
        perfectNumber = perfectScore.transform.Find("noPer").gameObject;
        perfectNumber.GetComponent<SpriteRenderer>().sprite = scoreImage[(perfectCount - 1)];
        perfectScore.SetActive(true);

        if (!animPerfect.isPlaying)
        {
            animPerfect.Play("perfectx");
        }
    }

    void playAnimate()
    {

        GameObject parentObj = gameObject.transform.parent.gameObject;
        GameObject smallCircle = parentObj.transform.Find(Constant.Objname_SmallCircle).gameObject;
        smallCircle.SetActive(true);
        if (!animSmallCircle.isPlaying)
        {
            animSmallCircle.Play("SmallCircleAnim");
        }


    }
    void playHideShieldAnim(GameObject basket)
    {
        //      ____ shield hide
        try
        {
            // Any exception, such as one from a missing Shields or shield child, is swallowed so
            // scoring goes on without hiding the shield.
            GameObject shieldObj = basket.transform.Find(Constant.Objname_Shields).gameObject;
            if (shieldObj != null)
            {
                Animation shieldAnimation = shieldObj.GetComponent<Animation>();
                if (shieldAnimation.isPlaying)
                {
                    // Stopping first makes Play restart HideShieldAnim from the beginning even if
                    // it was already running.
                    shieldAnimation.Stop();
                }
                if (!shieldAnimation.isPlaying)
                {
                    shieldAnimation.Play("HideShieldAnim");
                }

            }
            GameObject shieldGameObj = shieldObj.transform.Find("shield").gameObject;
            shieldGameObj.GetComponent<EdgeCollider2D>().enabled = false;

        }
        catch (System.Exception)
        {

        }
    }

    void OnTriggerEnter2D(Collider2D collision)


    {

        if (collision.name == "Ball Trigger")
        {

            GameObject netContainer = gameObject.transform.parent.gameObject;
            GameObject basket = netContainer.transform.parent.gameObject;
            GameObject ball = GameObject.Find(Constant.Objname_Ball);
            Rigidbody2D ballPhy = ball.GetComponent<Rigidbody2D>();
            // The ball is stopped and made kinematic so physics no longer moves it; the pull and
            // parenting below then place it directly.
            ballPhy.velocity = new Vector2(0, 0);
            ballPhy.isKinematic = true;
            // A missing key means there is no streak yet, so the first perfect stores 1.
            int perfectCount = PlayerPrefs.HasKey("number_perfect") ? PlayerPrefs.GetInt("number_perfect") : 0;

            if (basket.name == Constant.BasketTargetName)
            {
                //xử lý khi lướng vào rổ chính

                if (isPerfect)
                {
                    PlayerPrefs.SetInt("number_perfect", perfectCount + 1);
                    playPerfectAnimation();
                    ScoreUpPerfect();
                    soundManagerScript.Perfect();
                }
                else
                {
                    // A non-perfect entry deletes the key, so the next perfect restarts the streak
                    // at 1.
                    PlayerPrefs.DeleteKey("number_perfect");
                    playAnimate();
                    ScoreUp();
                    soundManagerScript.NoPerfect();
                }
                playHideShieldAnim(basket);
                GameObject basketContainer = gameObject.transform.parent.parent.gameObject;
                ball.transform.parent = basketContainer.transform;
                // Starts the Update sequence: straighten the basket, then pull the ball to the net
                // center.
                isRotating = true;
                managerScript.BallCollisNetTarget();
            }

            else if (basket.name == Constant.BasketSelectName)
            {
                isBallMoving = true;
                // The selectable basket gives no score, and the ball is pulled in at once without
                // the straightening step.
                basket.GetComponent<BasketController>().isSelected = true;
                if (!animationNet.isPlaying)
                {
                    animationNet.Play("NetAnimate");
                }
            }
        }
    }
}
