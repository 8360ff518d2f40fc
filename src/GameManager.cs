/*
 * Runs the basket-toss round. It names the scene's two baskets, keeps their hoop sprites on the
 * saved theme and, each time BallCollisNetTarget fires, promotes the target basket to the selected
 * one and spawns a new target on the opposite half of the screen. Baskets are tracked only by
 * their GameObject names from Constant, so the renaming order in these methods is what keeps
 * GameObject.Find returning the right object. Player choices and counters live in PlayerPrefs, and
 * StartNewGame reloads the scene so Awake repeats its resets. Start publishes Instance, which
 * GameOver reads.
 */
using System.Collections.Generic;
using Assets.Scripts;
using mygame;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Game.Common;
using Random = UnityEngine.Random;

public class GameManager : MonoBehaviour
{
    public Camera mainCamera;
    public Camera uiCamera;
    public GameObject[] basket;
    /// <summary>
    /// Hoop sprite arrays indexed by theme; theme_index and the indices in InitStyle must fall
    /// within both arrays.
    /// </summary>
    public Sprite[] hoop1;
    public Sprite[] hoop2;
    private GameObject basketPrefabSelected;
    private GameObject ballPrefabSelected;
    public GameObject ballPrefab;

    [SerializeField] GameObject basketSelected;
    [SerializeField] GameObject basketTarget;
    public GameObject ballSelected;
    private List<GameObject> listBasket;

    //style
    public ThemeType mytheme;



    //define
    public static GameManager Instance { get; private set; }
    float widthScreen;
    int countShie1 = 1;
    int countShie2 = 1;
    int countShie3 = 1;
    int countShie4 = 1;
    int countShie5 = 1;
    int countShie6 = 1;
    int countShie7 = 1;
    public BasketType basketType;

    [SerializeField] float distanceBasket;

    public Sprite[] spriteBall;
    public Sprite[] spriteTheme;
    public Sprite[] spriteOnOff;

    //transform
    public Image bg;
    public Image bgSound;
    public Image bgMusic;

    public GameObject parentGame;
    public GameObject logo;
    public GameObject btnTop;
    public GameObject dragIt;
    public GameObject btnPause;

    private Animation dragItAnim;
    /// <summary>
    /// Counts baskets spawned since the last star. GenerateNextBaskets sets it back to 0 when it
    /// shows a star, and StartGameAtHomescene resets it too.
    /// </summary>
    private int countBasket;
    private GameObject dragItGameObj;
    public GameObject imgStar;

    private int ballIndex;
    private int themeIndex;

    public GameObject GameOverPanel;
    public ScoreManager scoreManager;

    private BasketMapController basketMapControllerScript;
    public StarsSystem starsSystem;

    //tutorial game
    public int priceBall;
    public int priceTheme;

    public Transform ballPosStart;
    public Transform basketPosStart;
    /// <summary>
    /// Set by setBallCurrentPos and put back on the ball by genBallResetPos when the game-over
    /// panel opens.
    /// </summary>
    Vector3 crrBallPos;

    //ads
    GoogleMobileAdsScript googleMobileAdsScript;

    //ads design
    AdsManager adsManager;

    public static int Counter { get; private set; }

    void Awake()
    {
        // Ads run unless the noads key exists and holds 0; the banner also needs an object named
        // AdsManager.
        if (!PlayerPrefs.HasKey("noads") || PlayerPrefs.GetInt("noads") != 0)
        {
            adsManager = GameObject.Find("AdsManager").GetComponent<AdsManager>();
            adsManager.RequestBanner();
        }
        GenSimpleBasket();
        InitStyle();

        if (basket[0] != null)
        {
            basketPrefabSelected = basket[0];

        }

        // These calls use the same key and call that the shops make after a purchase, so balls 0
        // and 1 and themes 0 and 3 count as unlocked on every scene load.
        CollectionPref.setPrefsByKey("ballUnlockArr", 0);
        CollectionPref.setPrefsByKey("themeUnlockArr", 0);

        CollectionPref.setPrefsByKey("ballUnlockArr", 1);
        CollectionPref.setPrefsByKey("themeUnlockArr", 3);

        // Each scene load clears the continue flag and the current score; GameOverEvent reads both
        // to choose between the continue screen and game over.
        PlayerPrefs.SetInt("is_continue", 0);

        PlayerPrefs.SetInt("score_point", 0);


        //key number perfect
        PlayerPrefs.DeleteKey("number_perfect");

        // These keys are only created when absent, so their counts survive scene reloads.
        if (!PlayerPrefs.HasKey("number_death"))
        {
            PlayerPrefs.SetInt("number_death", 0);
        }

        if (!PlayerPrefs.HasKey("number_stars"))
        {
            PlayerPrefs.SetInt("number_stars", 0);
        }

        //gestion show ads interstitial
        int numberDeath = PlayerPrefs.GetInt("number_death");
        // The interstitial runs once two deaths have been counted, and the counter is deleted
        // only after the call returns.
        if (numberDeath >= 2)
        {
            //Advertisement
            if (!PlayerPrefs.HasKey("noads") || PlayerPrefs.GetInt("noads") != 0)
            {
                googleMobileAdsScript = GameObject.Find("AdsManager").GetComponent<GoogleMobileAdsScript>();
                googleMobileAdsScript.ShowInterstitial();
                PlayerPrefs.DeleteKey("number_death");
            }
        }
        // Missing ball_index or theme_index keys read as 0, which selects the first sprite of each
        // array.
        ballStart();
        themeStart();
    }

    void Start()
    {
        // Instance is assigned in Start, so another script reading it from its own Awake may still
        // get null.
        Instance = this;
        widthScreen = Screen.width;
        basketMapControllerScript = gameObject.GetComponent<BasketMapController>();

        startGameStatus();
    }

    // Update is called once per frame
    void Update()
    {

        // Re-applies the saved theme's hoop sprites to both baskets every frame through
        // GameObject.Find, so both named baskets must exist throughout play; this also replaces
        // the sprites set by InitStyle.
        changeStarBasket();

    }

    /// <summary>
    /// Prepares the two baskets placed in the scene: the selected one gets BasketSelectName and a
    /// looping DragIt hint, and the target gets BasketTargetName. Both then take the saved theme's
    /// hoops.
    /// </summary>
    private void GenSimpleBasket()
    {
        basketSelected.name = Constant.BasketSelectName;
        BasketController basketController = basketSelected.GetComponent<BasketController>();
        basketController.isSelected = true;

        dragItGameObj = basketSelected.transform.Find("DragIt").gameObject;
        dragItGameObj.SetActive(true);
        dragItAnim = dragItGameObj.GetComponent<Animation>();

        if (!dragItAnim.isPlaying)
        {
            dragItAnim.wrapMode = WrapMode.Loop;
            dragItAnim.Play("DragItAnim");
        }


        if (this.dragIt != null)
        {
            this.dragIt.SetActive(true);
        }



        basketTarget.name = Constant.BasketTargetName;
        BasketController basketController1 = basketTarget.GetComponent<BasketController>();
        basketController1.isSelected = false;

        setBasketSprite(basketSelected);
        setBasketSprite(basketTarget);
    }

    public void MainMenu()
    {
        StartNewGame();
    }

    void startGameStatus()
    {
        posSelectBas = basketSelected.transform.position;
        posTargetBas = basketTarget.transform.position;

        posCamera = Camera.main.transform.position;
        posBall = ballPosStart.transform.position;
    }



    /// <summary>
    /// Restores the starting layout without reloading the scene. The selected basket and the ball
    /// return to their start positions, the old target is destroyed and a fresh one is cloned at
    /// the cached position, and the score state is cleared.
    /// </summary>
    public void StartGameAtHomescene()
    {

        Debug.Log("posBall =" + posBall);

        countBasket = 0;

        //move selectBasket
        GameObject selectBasket = GameObject.Find(Constant.BasketSelectName);
        selectBasket.transform.position = basketPosStart.position;
        rotateToZ0(selectBasket);

        ballSelected.transform.position = posBall;
        // Turning isKinematic off hands the ball back to the physics simulation.
        ballSelected.GetComponent<Rigidbody2D>().isKinematic = false;

        // Must run before the clone below, because it finds the current target by BasketTargetName
        // and the clone takes that same name.
        destroyCurrentBaskets();

        //sinh target basket
         GameObject target =  Instantiate(basketPrefabSelected, posTargetBas, Quaternion.identity);
         target.transform.name = Constant.BasketTargetName;

        target.transform.GetComponent<BasketController>().isSelected = false;

        //camera
        Camera.main.transform.GetComponent<CameraController>().isRestarGame = true;
        //stars
        int stars = PlayerPrefs.GetInt("num_stars");
        // GetInt returns 0 for a missing key, so this write creates num_stars with 0 when absent
        // and otherwise keeps its value.
        PlayerPrefs.SetInt("num_stars", stars);

        //score
        PlayerPrefs.SetInt("score_point", 0);
        ScoreManager scoremanager = GameObject.Find(Constant.SC_ScoreManager).GetComponent<ScoreManager>();
        scoremanager.setMove(0);
        scoremanager.resetScore();
        scoremanager.setIsPerfect(false);


    }

    /// <summary>
    /// Sets only the z component of the local rotation quaternion to 0, leaving x, y and w as they
    /// were.
    /// </summary>
    private void rotateToZ0(GameObject basket)
    {
        Quaternion quaternion = basket.transform.localRotation;
        quaternion.z = quaternion.z * 0;
        basket.transform.localRotation = quaternion;
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame. The target is therefore renamed to
    /// BasketDestroyed and deactivated first, so a Find by BasketTargetName in the same frame no
    /// longer returns it. Any object still carrying the BasketDestroyed name is removed first.
    /// </summary>
    void destroyCurrentBaskets()
    {
        Debug.Log("destroyCurrentBaskets");
        GameObject basketDestroyed = GameObject.Find(Constant.BasketDestroyed);
        Destroy(basketDestroyed);

        GameObject basketTarget = GameObject.Find(Constant.BasketTargetName);
        basketTarget.transform.name = Constant.BasketDestroyed;
        basketTarget.SetActive(false);
        Destroy(basketTarget);
    }

    private void InitBall()
    {

    }

    /// <summary>
    /// Maps the inspector theme to a fixed hoop-sprite index: Normal 8, Christmas 2, Halloween 3.
    /// Any other value leaves the sprites unchanged.
    /// </summary>
    void InitStyle()
    {
        switch (mytheme)
        {
            case ThemeType.Normal:
                initBasket(8);
                break;
            case ThemeType.Christmas:
                initBasket(2);
                break;
            case ThemeType.Halloween:
                initBasket(3);
                break;
        }
    }

    /// <summary>
    /// Writes hoop1[index] and hoop2[index] onto the Hoop1 and Hoop2 children of both serialized
    /// baskets; an index past either array's length throws.
    /// </summary>
    void initBasket(int index)
    {
        //selected basket
        GameObject hoop1 = basketSelected.transform.Find(Constant.Objname_Hoop1).gameObject;
        GameObject hoop2 = basketSelected.transform.Find(Constant.Objname_Hoop2).gameObject;

        hoop1.GetComponent<SpriteRenderer>().sprite = this.hoop1[index];
        hoop2.GetComponent<SpriteRenderer>().sprite = this.hoop2[index];

        //target basket
        GameObject hoop21 = basketTarget.transform.Find(Constant.Objname_Hoop1).gameObject;
        GameObject hoop22 = basketTarget.transform.Find(Constant.Objname_Hoop2).gameObject;

        hoop21.GetComponent<SpriteRenderer>().sprite = this.hoop1[index];
        hoop22.GetComponent<SpriteRenderer>().sprite = this.hoop2[index];
    }

    /// <summary>
    /// Spawns the next target after a score, on the half of the screen opposite the selected
    /// basket. For example, on a screen 1080 pixels wide with the selected basket at screen x 300,
    /// 300 &lt; 540, so x is drawn from the right band. The basket comes from BasketMapController
    /// when that returns one, otherwise from the prefab.
    /// </summary>
    void GenerateNextBaskets()
    {
        countBasket++;

        Vector3 newPos = new Vector3(0, 0, 20);
        bool isAtLeft = false;
        GameObject selectBasket = GameObject.Find(Constant.BasketSelectName);
        if (Camera.main.WorldToScreenPoint(selectBasket.transform.position).x < widthScreen / 2)
        {
            newPos.x = getRandomXRight();
            isAtLeft = false;
        }
        else
        {
            newPos.x = getRandomXLeft();
            isAtLeft = true;
        }

        newPos.y = getRandomY();


        //spawn normal basket

        GameObject basketObj = checkGenShieldBasket(newPos, isAtLeft);
        GameObject basket;

        // A basket returned by BasketMapController keeps its own rotation; only prefab clones are
        // passed to randomRotate.
        if (basketObj != null)
        {
            basket = basketObj;
        }
        else
        {
            basket = Instantiate(basketPrefabSelected, newPos, Quaternion.identity);
            randomRotate(basket, isAtLeft);
        }



        // This rename makes the new basket the one later found as the target, so the old target
        // must already carry BasketSelectName.
        basket.transform.name = Constant.BasketTargetName;
        BasketController basketController = basket.GetComponent<BasketController>();
        basketController.isSelected = false;

        //left or right
        basketController.isLeft = isAtLeft;

        GameObject star = basket.transform.Find(Constant.Objname_Star).gameObject;

        star.SetActive(false);

        //start star
        if (countBasket >= 3)
        {
            // Random.Range with int arguments excludes the upper bound, so Range(1, 2) returns 1.
            // The star therefore appears whenever countBasket reaches 3: baskets one and two have
            // none, the third shows it, and the count restarts at 0.
            int random = Random.Range(1, 2);

            if (random == 1)
            {
                star.SetActive(true);
                Debug.Log("No StartStar");
                startStarAnim = star.GetComponent<Animation>();
                startStarAnim["StartStar"].wrapMode = WrapMode.Loop;
                startStarAnim.Play("StartStar");

                countBasket = 0;

            }

        }


        //hoop sprire
        setBasketSprite(basket, basketType);
    }

    /// <summary>
    /// RandomRange(0, 2) yields 0 or 1. On 1 the basket tilts by a whole number of degrees from 30
    /// to 59, negative on the left and positive on the right; for example, 45 on the left gives
    /// Rotate(0, 0, -45).
    /// </summary>
    void randomRotate(GameObject bObj, bool isLeft)
    {
        int random = Random.RandomRange(0, 2);

        if (random == 0)
        {

        }
        else if (random == 1)
        {

            float angle = Random.RandomRange(30, 60);

            if (isLeft)
            {
                bObj.transform.Rotate(0, 0, -angle);
            }
            else
            {
                bObj.transform.Rotate(0, 0, angle);
            }
        }

    }

    /// <summary>
    /// Takes hoop sprites from theme_index in PlayerPrefs, the same as the one-argument overload.
    /// </summary>
    void setBasketSprite(GameObject basket, BasketType type)
    {
        GameObject hoop1Obj = basket.transform.Find(Constant.Objname_Hoop1).gameObject;
        GameObject hoop2Obj = basket.transform.Find(Constant.Objname_Hoop2).gameObject;
        int themeIndex = PlayerPrefs.GetInt("theme_index");
        hoop1Obj.GetComponent<SpriteRenderer>().sprite = hoop1[themeIndex];
        hoop2Obj.GetComponent<SpriteRenderer>().sprite = hoop2[themeIndex];
    }

    /// <summary>
    /// Passes the score manager's move count and the saved theme index to BasketMapController. A
    /// null result makes the caller clone a regular prefab basket.
    /// </summary>
    GameObject checkGenShieldBasket(Vector3 newPos, bool isAtLeft)
    {
        int index = scoreManager.getMove();
        return basketMapControllerScript.checkGenNextBasket(index, PlayerPrefs.GetInt("theme_index"), newPos, isAtLeft);
    }

    void setBasketSprite(GameObject basket)
    {
        GameObject hoop1Obj = basket.transform.Find(Constant.Objname_Hoop1).gameObject;
        GameObject hoop2Obj = basket.transform.Find(Constant.Objname_Hoop2).gameObject;
        int themeIndex = PlayerPrefs.GetInt("theme_index");
        hoop1Obj.GetComponent<SpriteRenderer>().sprite = hoop1[themeIndex];
        hoop2Obj.GetComponent<SpriteRenderer>().sprite = hoop2[themeIndex];
    }





    /// <summary>
    /// Called by changeThemeSelected so both baskets switch at once; the next Update applies the
    /// same sprites again from the saved theme_index.
    /// </summary>
    void changeCurrentBasket(int index)
    {
        //selectbasket
        GameObject selectBasketObj = GameObject.Find(Constant.BasketSelectName);
        GameObject hoop1Obj = selectBasketObj.transform.Find(Constant.Objname_Hoop1).gameObject;
        hoop1Obj.GetComponent<SpriteRenderer>().sprite = hoop1[index];
        GameObject hoop2Obj = selectBasketObj.transform.Find(Constant.Objname_Hoop2).gameObject;
        hoop2Obj.GetComponent<SpriteRenderer>().sprite = hoop2[index];

        //targetbasket
        GameObject targetBasketObj = GameObject.Find(Constant.BasketTargetName);
        GameObject hoop1Obj1 = targetBasketObj.transform.Find(Constant.Objname_Hoop1).gameObject;
        hoop1Obj1.GetComponent<SpriteRenderer>().sprite = hoop1[index];
        GameObject hoop2Obj1 = targetBasketObj.transform.Find(Constant.Objname_Hoop2).gameObject;
        hoop2Obj1.GetComponent<SpriteRenderer>().sprite = hoop2[index];
    }

    void changeStarBasket()
    {
        int themeIndex = PlayerPrefs.GetInt("theme_index");

        //selectbasket
        GameObject selectBasketObj = GameObject.Find(Constant.BasketSelectName);
        GameObject hoop1Obj = selectBasketObj.transform.Find(Constant.Objname_Hoop1).gameObject;
        hoop1Obj.GetComponent<SpriteRenderer>().sprite = hoop1[themeIndex];
        GameObject hoop2Obj = selectBasketObj.transform.Find(Constant.Objname_Hoop2).gameObject;
        hoop2Obj.GetComponent<SpriteRenderer>().sprite = hoop2[themeIndex];

        //targetbasket
        GameObject targetBasketObj = GameObject.Find(Constant.BasketTargetName);
        GameObject hoop1Obj1 = targetBasketObj.transform.Find(Constant.Objname_Hoop1).gameObject;
        hoop1Obj1.GetComponent<SpriteRenderer>().sprite = hoop1[themeIndex];
        GameObject hoop2Obj1 = targetBasketObj.transform.Find(Constant.Objname_Hoop2).gameObject;
        hoop2Obj1.GetComponent<SpriteRenderer>().sprite = hoop2[themeIndex];
    }

    float getRandomY(Vector3 currentBasketPos)
    {
        float y = currentBasketPos.y + 100;
        return y;
    }

    /// <summary>
    /// Returns a random x between LeftBorder plus half the hoop width and CenterLeft. Width is the
    /// Hoop1 renderer's world width times the basket's local x scale. With the border at -5 and a
    /// width of 2, the lower bound is -4, which keeps the whole hoop inside the border.
    /// </summary>
    float getRandomXLeft()
    {
        GameObject selectBasket = GameObject.Find(Constant.BasketSelectName);
        GameObject hoop1Obj = selectBasket.transform.Find(Constant.Objname_Hoop1).gameObject;

        var width = (hoop1Obj.GetComponent<Renderer>().bounds.size.x * selectBasket.transform.localScale.x);

        GameObject LeftBorder = GameObject.Find(Constant.Objname_LeftBorder);
        GameObject CenterLeft = GameObject.Find(Constant.Objname_CenterLeft);

        var randomX = Random.Range(LeftBorder.transform.position.x + width / 2, CenterLeft.transform.position.x);

        return randomX;
    }

    /// <summary>
    /// Mirror of getRandomXLeft: the range runs from CenterRight to RightBorder minus half the hoop
    /// width.
    /// </summary>
    float getRandomXRight()
    {
        GameObject selectBasket = GameObject.Find(Constant.BasketSelectName);
        GameObject hoop1Obj = selectBasket.transform.Find(Constant.Objname_Hoop1).gameObject;

        var width = (hoop1Obj.GetComponent<Renderer>().bounds.size.x * selectBasket.transform.localScale.x);

        GameObject RightBorder = GameObject.Find(Constant.Objname_RightBorder);
        GameObject CenterRight = GameObject.Find(Constant.Objname_CenterRight);

        var randomX = Random.Range(CenterRight.transform.position.x, RightBorder.transform.position.x - width / 2);

        return randomX;
    }

    /// <summary>
    /// return a rect in screen-space for the specified world space bounds.
    /// </summary>
    public Rect BoundsToScreenRect(Bounds bounds)
    {
        // Get mesh origin and farthest extent (this works best with simple convex meshes)
        Vector3 origin = Camera.main.WorldToScreenPoint(new Vector3(bounds.min.x, bounds.max.y, 0f));
        Vector3 extent = Camera.main.WorldToScreenPoint(new Vector3(bounds.max.x, bounds.min.y, 0f));

        // Create rect in screen space and return - does not account for camera perspective
        return new Rect(origin.x, Screen.height - origin.y, extent.x - origin.x, origin.y - extent.y);
    }

    /// <summary>
    /// Draws y between the Basket1 and Basket2 children of the selected basket, so the new target's
    /// height follows that basket.
    /// </summary>
    float getRandomY()
    {
        GameObject selectBasket = GameObject.Find(Constant.BasketSelectName);
        GameObject basketBound1 = selectBasket.transform.Find(Constant.Objname_Basket1).gameObject;
        GameObject basketBound2 = selectBasket.transform.Find(Constant.Objname_Basket2).gameObject;
        var randomY = Random.Range(basketBound1.transform.position.y, basketBound2.transform.position.y);

        return randomY;
    }


    //top level baskybal method

    public void BallCollisNetTarget()
    {
        // Order matters here. The old selected basket becomes BasketNone before the target takes
        // BasketSelectName, so Find never sees two selected baskets. The new target is generated
        // next, so its side and height are measured from the basket just scored in. The old basket
        // is removed last.
        DestroyBasketSelect();
        ChangeName();
        CreateNewBasket();
        MoveUpCamera();
        DestroyNone();
    }

    /// <summary>
    /// Starts the hide clip if it is idle, then renames the basket so later lookups of BasketNone
    /// miss it, and queues it for destruction at the end of the frame. Throws if no object is named
    /// BasketNone.
    /// </summary>
    public void DestroyNone()
    {
        GameObject basketNone = GameObject.Find(Constant.BasketNone);

        var anim = basketNone.GetComponent<Animation>();
        if (!anim.isPlaying)
            anim.Play("HideBasketAnim");

        basketNone.name = Constant.BasketDestroyed;
        Destroy(basketNone);
    }

    public void ScoreUp()
    {

    }

    /// <summary>
    /// Demotes the current selected basket to BasketNone; does nothing if no object has that name.
    /// </summary>
    void DestroyBasketSelect()
    {
        if (this.basketSelected != null)
        {
        }
        GameObject basketSelected = GameObject.Find(Constant.BasketSelectName);

        if (basketSelected != null)
        {
            basketSelected.name = Constant.BasketNone;
            var basketcontroller = basketSelected.GetComponent<BasketController>();
            basketcontroller.isSelected = false;
        }

    }

    void ChangeName()
    {
        GameObject basketTarget = GameObject.Find(Constant.BasketTargetName);
        if (basketTarget != null)
        {
            basketTarget.name = Constant.BasketSelectName;
            var basketcontroller = basketTarget.GetComponent<BasketController>();
            basketcontroller.isSelected = true;
        }
    }

    void CreateNewBasket()
    {

        GenerateNextBaskets();
    }

    void MoveUpCamera()
    {
    }

    void ballStart()
    {
        int ballIndex = PlayerPrefs.GetInt("ball_index");
        ballSelected.GetComponent<SpriteRenderer>().sprite = spriteBall[ballIndex];

    }

    void themeStart()
    {
        int themeIndex = PlayerPrefs.GetInt("theme_index");
        bg.sprite = spriteTheme[themeIndex];

    }

    /// <summary>
    /// Saves the index so ballStart applies the same ball after the next scene load.
    /// </summary>
    public void changeBallSelected(int index)
    {

        ballSelected.GetComponent<SpriteRenderer>().sprite = spriteBall[index];
        PlayerPrefs.SetInt("ball_index", index);
    }

    /// <summary>
    /// Saves theme_index, which changeStarBasket and setBasketSprite read, and repaints the
    /// background and both baskets at once.
    /// </summary>
    public void changeThemeSelected(int index)
    {
        Debug.Log("index game manager =" + index);
        bg.sprite = spriteTheme[index];
        PlayerPrefs.SetInt("theme_index", index);


        changeCurrentBasket(index);
    }

    public void startGame()
    {
        // Runs only while the logo is active, so repeated calls do nothing once play has begun. It
        // swaps the home UI for the game UI, stops and hides the drag hint on the selected basket,
        // and shows the saved star count.
        if (logo.active)
        {
            parentGame.SetActive(true);
            logo.SetActive(false);
            btnTop.SetActive(false);
            btnPause.SetActive(true);


            GameObject selectBasket = GameObject.Find(Constant.BasketSelectName);
            GameObject dragItObj = selectBasket.transform.Find("DragIt").gameObject;
            Animation dragItAnim = dragItObj.GetComponent<Animation>();

            dragItAnim.Stop("DragItAnim");
            dragItObj.SetActive(false);

            starPointObj.SetActive(true);
            int numberStar = PlayerPrefs.GetInt("num_stars");
            numberStars.text = numberStar.ToString();



        }
    }

    public bool IsHomeScreenDisplay()
    {
        if (logo.activeSelf)
        {
            return true;
        }
        return false;
    }

    public Vector3 getBallCurrentPos()
    {
        return crrBallPos;
    }

    public void setBallCurrentPos(Vector3 target)
    {
        crrBallPos = target;
    }

    /// <summary>
    /// Before any setBallCurrentPos call, the stored position is the zero vector.
    /// </summary>
    public void genBallResetPos()
    {
        Vector3 pos = getBallCurrentPos();
        ballSelected.transform.position = pos;
    }

    //tutorial


    Vector3 posSelectBas;
    Vector3 posTargetBas;
    Vector3 posCamera;
    Vector3 posBall;

    public GameObject starPointObj;
    public Text numberStars;

    private Animation startStarAnim;

    /// <summary>
    /// Clears the score state, then reloads the active scene so every object is rebuilt and Awake
    /// repeats its setup. PlayerPrefs values such as num_stars, ball_index and theme_index survive
    /// the reload.
    /// </summary>
    public void StartNewGame()
    {


        //stars
        int stars = PlayerPrefs.GetInt("num_stars");
        PlayerPrefs.SetInt("num_stars", stars);

        //score
        PlayerPrefs.SetInt("score_point", 0);
        ScoreManager scoremanager = GameObject.Find(Constant.SC_ScoreManager).GetComponent<ScoreManager>();
        scoremanager.setMove(0);
        scoremanager.resetScore();
        scoremanager.setIsPerfect(false);



        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

    }
}
