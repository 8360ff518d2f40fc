using UnityEngine;

public class BasketShieldWallManager : MonoBehaviour {
    public Sprite[] wall;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
    /// <summary>
    /// themeIndex must be a valid index into wall, and the basket needs a Shields child holding a
    /// child named shield.
    /// </summary>
    public void changeShieldByTheme (GameObject basket, int themeIndex) {
        GameObject objShield = basket.transform.Find(Constant.Objname_Shields).gameObject;
        GameObject obj = objShield.transform.Find("shield").gameObject;
        obj.GetComponent<SpriteRenderer>().sprite = wall[themeIndex];

    }

}
