using UnityEngine;
using UnityEngine.UI;
public class ReducePlayerHealthOnBarrierCollied : MonoBehaviour
{
    public  Slider HealthBar;         // SliderBar control the size

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter(Collision coll)
    {
        // Only hits on cars tagged Idle cost health.
        if (coll.gameObject.tag.Contains ("Idle"))
        {
            // The level fails only if the slider is already at 0 or below when the hit lands.
            if (HealthBar.value <= 0)
            {
                GameManger.Instance.CurrentStates = GameManger.MainState.LvlFailed;
                Debug.Log("We are the best in bt we feel about other s " + GameManger.Instance.CurrentStates);

            }
            else
            {
                Debug.Log("Player Cllieded with Barriers== " + coll.gameObject.tag);
                // Each hit costs 5; the slider holds the value at its minimum, e.g. 7 → 2 → 0.
                if (HealthBar.value > 0)
                {
                    HealthBar.value = HealthBar.value - 5;
                }
            }
   
        }
    }
}
