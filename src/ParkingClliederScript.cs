/*
 * Runs a series of parking rounds for the player car. Trigger contacts with four tagged markers
 * set four flags, and when all four are set in a frame, Update scores the park, leaves a parked
 * copy of the car at the reached bay, picks a new random car and moves the player to the next
 * start. The parity of count decides the next round: after an odd park the player starts at index
 * 0 and drives to a random free bay, and after an even park the player starts at a random free bay
 * and drives to the last index of newTarget. filledPositions stops used bays from being picked
 * again, and ReadyOrNot points the camera at the new start for a short time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParkingClliederScript : MonoBehaviour
{
    public GameObject parkText;        // Just to show player is inside the waiting area
    public GameObject[] Idleplayer;    // Players in idle state that he has already achieved
    public GameObject[] newTarget;     //Parking Bays for next target point
    public GameObject[] WheelFR;      // Front right wheel
    public GameObject[] WheelFL;      // Front left wheel
    public GameObject[] PlayersCar;   // All selectable cars
    public GameObject[] CarColorGreen; //Car to show how man are complete

    public bool bot, top, left, right;  // Positions of players for parking on accurate parking position
    /// <summary>
    /// Static, so every instance shares it. Start resets it, and its parity after each park chooses
    /// which branch sets up the next round.
    /// </summary>
    public static int count;           // Checking car is on target
    /// <summary>
    /// Index of the scored park, 0, 1 or 2. It stops rising at 2, so every later park repeats the
    /// third reward.
    /// </summary>
    public int park;
    public int endPoint;               // End point get from whole list
    public int startPoint;            // Starting point
    private int selectCar;            // Car selector
    /// <summary>
    /// Set to park + 1 on each park. Once it reaches 3, Update sets the Completed state at the
    /// start of every following frame.
    /// </summary>
    private int next;

    private int[] array;
    /// <summary>
    /// Holds the newTarget indices already used as a target bay or a start point, so the random
    /// picks below retry until they find an unused one.
    /// </summary>
    private List<int> filledPositions = new List<int>();     // Collect All Exit and provide accurate exit point

    void Start()
    {
        Debug.Log("---------------" + gameObject.name);

        park = 0;
        count = 0;
        startPoint = 0;
        //To find start,last and next points 
        endPoint = Random.Range(1, newTarget.Length - 1);
        filledPositions.Add(endPoint);

        newTarget[endPoint].SetActive(true);

        // Car selection is here..
        selectCar = Random.Range(0, PlayersCar.Length);

        PlayersCar[selectCar].SetActive(true);

        // Player controller updates depend on wheels
        GetComponent<Controlplayer>().wheelFL = WheelFL[selectCar].transform;
        GetComponent<Controlplayer>().wheelFR = WheelFR[selectCar].transform;

    }


    // Update is called once per frame
    void Update()
    {
        if (next == 3)
        {
            GameManger.Instance.CurrentStates = GameManger.MainState.Completed;
        }
        // The four flags are all set only while OnTriggerStay sees all four marker tags. They are
        // cleared inside this block, so it runs once per park.
        if (bot && top && left && right) 
        {
            StartCoroutine("WaiteformoveCar");

            // Only one of the three checks below runs per park, because park is raised after them.
            // Each adds time and caps it at 60, so 50 + 20 becomes 60.
            if (park == 0)
            {
                next = 1; 
                GameManger.Instance.time += 20;
                if(GameManger.Instance.time >= 60)
                {
                    GameManger.Instance.time = 60;
                }
                CarColorGreen[0].SetActive(false);
                CarColorGreen[1].SetActive(true);

            }

            if (park == 1)
            {
                next = 2;
                Debug.Log("me====" + park);
                GameManger.Instance.time += 5;
                if (GameManger.Instance.time >= 60)
                {
                    GameManger.Instance.time = 60;
                }
                CarColorGreen[2].SetActive(false);
                CarColorGreen[3].SetActive(true);
             
            }

            if (park == 2)
            {
                next = 3; 
                GameManger.Instance.time += 20;
                if (GameManger.Instance.time >= 60)
                {
                    GameManger.Instance.time = 60;
                }
                CarColorGreen[4].SetActive(false);
                CarColorGreen[5].SetActive(true);
            }

            if(park < 2)
            {
                park = park + 1;
            }


            // Every target and car is hidden first, and then the branch below turns on only the
            // new car, the next target and index 0.
            count++;
            foreach (GameObject t in newTarget)
            {
                t.SetActive(false);
            }

            foreach (GameObject t in PlayersCar)
            {
                t.SetActive(false);
            }

            Debug.Log("Now Selected Car is===" + WheelFL[selectCar]);
            Debug.Log("Now Selected Car is===" + WheelFR[selectCar]);

          
            // Even count means the player has just reached a random bay after starting at index 0.
            // A parked copy stays there, and the next round starts at a free bay and targets the
            // last index.
            if (count % 2 == 0)
            {
                bot = top = left = right = false;

                Instantiate(Idleplayer[selectCar], newTarget[endPoint].transform.position, newTarget[endPoint].transform.rotation);

                // For Creating new game
                selectCar = Random.Range(0, PlayersCar.Length);
                PlayersCar[selectCar].SetActive(true);
                // For one check
                GetComponent<Controlplayer>().wheelFL = WheelFL[selectCar].transform;
                GetComponent<Controlplayer>().wheelFR = WheelFR[selectCar].transform;

                // Retries until it finds an unused start bay, then records that bay so later picks
                // skip it too.
                startPoint = Random.Range(1, newTarget.Length - 1);
                while (filledPositions.Contains(startPoint))
                {
                    startPoint = Random.Range(1, newTarget.Length - 1);
                }
                filledPositions.Add(startPoint);
                endPoint = newTarget.Length - 1;

                newTarget[endPoint].SetActive(true);
                newTarget[0].SetActive(true);
                // startPoint is already set at this point, and ReadyOrNot reads it before its
                // first yield, so the camera looks at the new start bay.
                StartCoroutine("ReadyOrNot");
                transform.position = newTarget[startPoint].transform.position;
                transform.rotation = newTarget[startPoint].transform.rotation;

            }
            else
            {
                // Odd count: a parked copy is left at the reached target unless endPoint is 20.
                // The next round starts at index 0 and targets a fresh random bay.
                bot = top = left = right = false;

                // Side exit here
                if (endPoint == 20) { }
                else
                {
                    Instantiate(Idleplayer[selectCar], newTarget[endPoint].transform.position, newTarget[endPoint].transform.rotation);
                }

                // For Creating new game
                selectCar = Random.Range(0, PlayersCar.Length);
                PlayersCar[selectCar].SetActive(true);
                // For one check
                GetComponent<Controlplayer>().wheelFL = WheelFL[selectCar].transform;
                GetComponent<Controlplayer>().wheelFR = WheelFR[selectCar].transform;

                // Must be 0 before ReadyOrNot starts, because the coroutine aims the camera at
                // newTarget[startPoint].
                startPoint = 0;
                endPoint = Random.Range(1, newTarget.Length - 1);

                while (filledPositions.Contains(endPoint))
                {
                    endPoint = Random.Range(1, newTarget.Length - 1);
                }
                filledPositions.Add(endPoint);

                newTarget[endPoint].SetActive(true);
                newTarget[0].SetActive(true);
                StartCoroutine("ReadyOrNot");
                transform.position = newTarget[startPoint].transform.position;
                transform.rotation = newTarget[startPoint].transform.rotation;
            }
            Debug.Log("Selected Car====" + selectCar);

        }


    }
    // if four point set make towards true
    void OnTriggerStay(Collider collider)
    {

        Debug.Log(collider.gameObject.tag + "-" + collider.gameObject.tag);
        // Tags are matched by substring, so one tag that holds several of these words sets several
        // flags. The flag names do not follow the tag words: a tag with "Left" sets top, for
        // example.
        if (collider.gameObject.tag.Contains("Bottom"))
        {
            bot = true;
        }

        if (collider.gameObject.tag.Contains("Left"))
        {
            top = true;
        }

        if (collider.gameObject.tag.Contains("Right"))
        {
            left = true;
        }

        if (collider.gameObject.tag.Contains("Top"))
        {
            right = true;
        }
    }

    // if any point is missing then make towards false
    void OnTriggerExit(Collider collider)
    {

        Debug.Log(collider.gameObject.tag + "-" + collider.gameObject.tag);
        // Leaving a marker clears the same flag that its tag set in OnTriggerStay, so a park
        // counts only while all four contacts hold.
        if (collider.gameObject.tag.Contains("Bottom"))
        {
            bot = false;
        }

        if (collider.gameObject.tag.Contains("Left"))
        {
            top = false;
        }

        if (collider.gameObject.tag.Contains("Right"))
        {
            left = false;
        }

        if (collider.gameObject.tag.Contains("Top"))
        {
            right = false;
        }

    }

    // Camera will not rotate until game is not ready
    IEnumerator ReadyOrNot()
    {
        // Points the camera at the start bay with ready false for 3.5 seconds, then points it at
        // this car with ready true.
        SmoothFollowCS.Instance.ready = false;
        SmoothFollowCS.Instance.target = newTarget[startPoint].transform;
        yield return new WaitForSeconds(3.5f);
         SmoothFollowCS.Instance.ready = true;
        SmoothFollowCS.Instance.target = transform;
    }

    // Parking animation Super celebration
    IEnumerator WaiteformoveCar()
    {
        // Shows parkText for 3 seconds after a park, then hides it.
        parkText.SetActive(true);
        yield return new WaitForSeconds(3f);
         parkText.SetActive(false);

    }


}
