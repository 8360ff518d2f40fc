using System.Linq;
using UnityEngine;

/// <summary>
/// On the map's moves the next basket is a shield basket, its wall skinned for the theme.
/// </summary>
public class BasketMapController : MonoBehaviour
{
    public GameObject shieldBasket;
    public int[] shieldMoves;

    public GameObject checkGenNextBasket(int move, int themeIndex, Vector3 pos, bool isAtLeft)
    {
        if (!shieldMoves.Contains(move))
        {
            return null;
        }
        GameObject basket = Instantiate(shieldBasket, pos, Quaternion.identity);
        GetComponent<BasketShieldWallManager>().changeShieldByTheme(basket, themeIndex);
        // The wall stands on the right; a basket on the left side gets it on its left.
        Transform shields = basket.transform.Find(Constant.Objname_Shields);
        shields.localScale = new Vector3(isAtLeft ? -1 : 1, 1, 1);
        return basket;
    }
}
