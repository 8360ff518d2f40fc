/*
 * Builds the ball shop list and handles purchases with stars. Awake clones one item per ball, each
 * wired to itemClick with its index. An unlocked ball is selected at once; a locked one is bought
 * when num_stars covers ballPrice, and otherwise the star shop opens. Selecting updates each
 * item's selection mark and tells GameManager, which saves ball_index.
 */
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

    public void GenBall()
    {

        lstBall = new GameObject[numberBall];
        // ballImage needs at least numberBall sprites, or this loop throws.
        for (int i = 0; i < numberBall; i++)
        {
            Debug.Log("i =" + i);

            GameObject itemBallObj = Instantiate(ballPrefabs, transform);

            itemBallObj.GetComponent<BallPrefabs>().setItem(i, ballPrice, ballImage[i],
            (int index) =>
           {
               itemClick(index);
           });

           lstBall[i] = itemBallObj;
        }


    }

    void itemClick(int index)
    {
        int[] ballUnlockArr = CollectionPref.getPrefsXArr("ballUnlockArr");
        bool isUnlocked = ballUnlockArr.Contains(index);

        if (!isUnlocked)
        {
            //lock
            int numberstar = PlayerPrefs.GetInt("num_stars");

            // With ballPrice 100 and 80 stars, the star shop opens and nothing is unlocked. With
            // 120 stars, the price is deducted through HomeScene and the index is recorded.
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

   public void changeBall(int index)
    {
        for (int i = 0; i < lstBall.Length; i++)
        {
            BallPrefabs item = lstBall[i].GetComponent<BallPrefabs>();
            int indexObj = item.index;
            
            // Only the chosen item loses its locked visuals and shows the selection mark; the
            // others keep their lock state.
            if(indexObj == index){
                item.bg_deactive.SetActive(false);
                item.bg_price_deactive.SetActive(false);
                item.ball_deactive.SetActive(false);

              //  selected
                    item.ballSelect.SetActive(true);
            }
            else{
                       item.ballSelect.SetActive(false);
            }
            
        }

        GameManager gameManager = GameObject.Find(Constant.SC_GameManager).GetComponent<GameManager>();
        gameManager.changeBallSelected(index);

    }
}
