using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RotateupDownScript : MonoBehaviour
{
    private float speed;
    public static bool exitpoint;           // Exit from car for player to move in car
    /// <summary>
    /// Static, so it points at whichever instance ran Start last.
    /// </summary>
    public static GameObject updown;        // El of object to rotate
    public bool me;

    // Use this for initialization
    void Start()
    {
        updown = gameObject;
        speed = 5;
    }

    // Update is called once per frame
    void Update()
    {


    }

    IEnumerator stop()
    {
        // Clears exitpoint 0.05 s after the coroutine starts.
        yield return new WaitForSeconds(0.05f);
        exitpoint = false;
    }
}
