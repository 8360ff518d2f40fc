/*
 * Fills an Image from 0 to 1 as currentAmount rises by speed per second toward 100; once it
 * reaches 100, noThankPress is called every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingBall : MonoBehaviour
{

    public Transform LoadingBar;
    [SerializeField] private float currentAmount;
    [SerializeField] private float speed;

    // Update is called once per frame
    void Update()
    {
        if (currentAmount < 100)
        {
            currentAmount += speed * Time.deltaTime;
        }
        else
        {
            beforeGameOver.intance.noThankPress();

        }
        LoadingBar.GetComponent<Image>().fillAmount = currentAmount / 100;
    }
}
