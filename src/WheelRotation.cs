/*
 * Spins this wheel about its local X axis on each physics step while the player car moves.
 * Controlplayer.Instance.revrsDirction sets the direction of the spin.
 */
using UnityEngine;
public class WheelRotation : MonoBehaviour
{
    public float rotarespeed;   // wheels turns speed 
    public float playerspeed;   // whole movement speed
    // Use this for initialization

    void Start()
    {
        rotarespeed = 1000;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        playerspeed = Controlplayer.Instance.translation;
        // Translation is added on every step, so the spin speed builds up: starting at 1000 with a
        // translation of 2 for three steps gives 1006.
        rotarespeed = rotarespeed + playerspeed;
        if (Controlplayer.Instance.revrsDirction)
        {
            if (Controlplayer.Instance.translation != 0)
            {
                transform.Rotate(new Vector3(rotarespeed * Time.deltaTime, 0, 0));
            }
        }
        else
        {
            if (Controlplayer.Instance.translation != 0)
            {
                transform.Rotate(new Vector3(-rotarespeed * Time.deltaTime, 0, 0));
            }
        }
    }
}
