using System.Linq;
using mygame;
using UnityEngine;

public class GenThemeShop : Game.Core.Popup
{
    public GameObject themePrefabs;

    public int numberTheme;

    public Sprite[] themeImage;

    public Sprite[] themeImageDeactive;

    public int themePrice;

    private GameObject[] lstTheme;

    void Awake()
    {
        GenTheme();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// themeImage and themeImageDeactive must each hold at least numberTheme sprites.
    /// </summary>
    public void GenTheme()
    {
        lstTheme = new GameObject[numberTheme];

        for (int i = 0; i < numberTheme; i++)
        {
            Debug.Log("i =" + i);

            GameObject itemThemeObj = Instantiate(themePrefabs, transform);

            itemThemeObj.GetComponent<ThemePrefabs>().something(i, themePrice, themeImage[i], themeImageDeactive[i],
            (int callBack) =>
           {
               int index = callBack;
               itemClick(index);
           });

            lstTheme[i] = itemThemeObj;

        }
    }

    /// <summary>
    /// This follows the same rule as the ball shop: unlocked themes apply directly, and locked ones
    /// cost themePrice stars or open the star shop.
    /// </summary>
    void itemClick(int index)
    {

        int[] themeUnlockArr = CollectionPref.getPrefsXArr("themeUnlockArr");
        bool flag = themeUnlockArr.Contains(index);

        if (!flag)
        {
            //lock
            int numberstar = PlayerPrefs.GetInt("num_stars");

            if (numberstar < themePrice)
            {
                StarShop.intance.showStarShop();
            }
            else
            {
                //minus point star
                Game.Scene.HomeScene.Instance.UpdateMinusPointStar(themePrice);

                CollectionPref.setPrefsByKey("themeUnlockArr", index);

                changeTheme(index);
            }

        }
        else
        {
            //unlock
            changeTheme(index);
        }
    }

    public void changeTheme(int index)
    {
        for (int i = 0; i < lstTheme.Length; i++)
        {
            ThemePrefabs sample = lstTheme[i].GetComponent<ThemePrefabs>();
            int indexObj = sample.index;
            
            if(indexObj == index){
                sample.bg_price_deactive.SetActive(false);
                // The active sprite replaces the locked one only for the chosen item.
                sample.themeImage.sprite = themeImage[index];
               // selected
                    sample.themeSelect.SetActive(true);
            }
            else{
                       sample.themeSelect.SetActive(false);
            }
            
        }

        GameManager gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        // This stores theme_index, which every frame's sprite refresh then reads.
        gameManager.changeThemeSelected(index);

    }
}
