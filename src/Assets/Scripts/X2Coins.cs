/*
 * Credits a second time the coins earned since the main camera's count, then shows the doubled
 * amount.
 */
using UnityEngine;
using UnityEngine.UI;

public class X2Coins : MonoBehaviour
{
    public void OnCallback()
    {
        int earned = Library.GetCoins() - Camera.main.GetComponent<MainCamera>().currentCoins;
        // With 190 stored and currentCoins 40, this adds 150 to give 340 and shows 300.
        Library.SetCoins(earned);
        GetComponent<Text>().text = (earned * 2).ToString();
    }
}
