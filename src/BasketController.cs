/*
 * Plain data per basket, isSelected and isLeft, with no behaviour.
 */
using UnityEngine;

public class BasketController : MonoBehaviour
{
    public bool isSelected;
    public bool isLeft;
}
