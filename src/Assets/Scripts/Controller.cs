/*
 * Saves the player's starting position to Library.SavePosition on Start and keeps a revival flag
 * that other scripts set.
 */
using UnityEngine;

public class Controller : MonoBehaviour
{
    public bool IsFly;
    public bool IsRevivalUsedUp;

    void Start()
    {
        Library.SavePosition = transform.position;
    }
    public void PlusRevival(bool isUsedUp)
    {
        IsRevivalUsedUp = isUsedUp;
    }
}
