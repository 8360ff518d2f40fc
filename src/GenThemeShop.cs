/*
 * Builds the theme shop list and handles theme purchases with stars. Awake clones one item per
 * theme, each wired to itemClick with its index. Buying or picking a theme updates the items'
 * selection marks and calls GameManager.changeThemeSelected, which saves theme_index and repaints
 * the background and hoops.
 */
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

    public void GenTheme()
    {
        lstTheme = new GameObject[numberTheme];

        // themeImage and themeImageDeactive both need at least numberTheme entries, or this loop
        // throws.
        for (int i = 0; i < numberTheme; i++)
        {
            Debug.Log("i =" + i);

            GameObject itemThemeObj = Instantiate(themePrefabs, transform);

            itemThemeObj.GetComponent<ThemePrefabs>().setItem(i, themePrice, themeImage[i], themeImageDeactive[i],
            (int index) =>
           {
               itemClick(index);
           });

            lstTheme[i] = itemThemeObj;

        }
    }

    void itemClick(int index)
    {

        int[] themeUnlockArr = CollectionPref.getPrefsXArr("themeUnlockArr");
        bool isUnlocked = themeUnlockArr.Contains(index);

        // Same flow as the ball shop, checked against themeUnlockArr and themePrice. With a price
        // of 50 and 30 stars, the star shop opens; with 60 stars, 50 are deducted and the index is
        // recorded before selecting.
        if (!isUnlocked)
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
            ThemePrefabs item = lstTheme[i].GetComponent<ThemePrefabs>();
            int indexObj = item.index;
            
            // The chosen item loses its price overlay, takes its themeImage sprite and shows the
            // selection mark; the others only lose the mark.
            if(indexObj == index){
                item.bg_price_deactive.SetActive(false);
                item.themeImage.sprite = themeImage[index];
               // selected
                    item.themeSelect.SetActive(true);
            }
            else{
                       item.themeSelect.SetActive(false);
            }
            
        }

        GameManager gameManager = GameObject.Find(Constant.SC_GameManager).GetComponent<GameManager>();
        gameManager.changeThemeSelected(index);

    }
}
