/*
 * Holds a Store reference so other scripts can reach the store.
 */
using UnityEngine;

public class Shared : MonoBehaviour
{
    public Store store;
}
