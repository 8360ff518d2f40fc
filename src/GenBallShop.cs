using System.Linq;
using mygame;
using UnityEngine;

public class GenBallShop : Game.Core.Popup
{
    public GameObject ballPrefabs;

    public int numberBall;

    public Sprite[] ballImage;

    public int ballPrice;

    private GameObject[] lstBall;

    void Awake()
    {
        GenBall();
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// This builds one shop item per ball. ballImage must hold at least numberBall sprites, or the
    /// call throws.
    /// </summary>
    public void GenBall()
    {

        lstBall = new GameObject[numberBall];
        for (int i = 0; i < numberBall; i++)
        {
            Debug.Log("i =" + i);

            GameObject itemBallObj = Instantiate(ballPrefabs, transform);

            itemBallObj.GetComponent<BallPrefabs>().something(i, ballPrice, ballImage[i],
            (int callBack) =>
           {
               int index = callBack;
               itemClick(index);
           });

           lstBall[i] = itemBallObj;
        }


    }

    /// <summary>
    /// A locked ball costs ballPrice stars. With too few stars, the star shop opens and nothing is
    /// unlocked.
    /// </summary>
    void itemClick(int index)
    {
        int[] ballUnlockArr = CollectionPref.getPrefsXArr("ballUnlockArr");
        bool flag = ballUnlockArr.Contains(index);

        if (!flag)
        {
            //lock
            int numberstar = PlayerPrefs.GetInt("num_stars");

            if (numberstar < ballPrice)
            {
                StarShop.intance.showStarShop();
            }
            else
            {
                //minus point star
                Game.Scene.HomeScene.Instance.UpdateMinusPointStar(ballPrice);

                CollectionPref.setPrefsByKey("ballUnlockArr", index);

                changeBall(index);
            }

        }
        else
        {
            changeBall(index);
        }



    }

   /// <summary>
   /// lstBall is filled only by GenBall, so this throws if called before Awake.
   /// </summary>
   public void changeBall(int index)
    {
        for (int i = 0; i < lstBall.Length; i++)
        {
            BallPrefabs sample = lstBall[i].GetComponent<BallPrefabs>();
            int indexObj = sample.index;
            
            // Only the chosen item loses its locked look. Other items keep whatever locked state
            // they show.
            if(indexObj == index){
                sample.bg_deactive.SetActive(false);
                sample.bg_price_deactive.SetActive(false);
                sample.ball_deactive.SetActive(false);

              //  selected
                    sample.ballSelect.SetActive(true);
            }
            else{
                       sample.ballSelect.SetActive(false);
            }
            
        }

        GameManager gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        gameManager.changeBallSelected(index);

    }
}
