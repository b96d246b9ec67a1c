/*
 * Buy shows the coin total stored in Library in the TCoins text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Store : MonoBehaviour
{
    public Text TCoins;

    public void Buy()
    {
        TCoins.text = Library.GetCoins().ToString();
    }
}
