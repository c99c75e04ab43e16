/*
 * Shows one, two or three of the FSICON objects to match gs.rFScount(). Start sets them once, and
 * Update redraws them only when the count differs from the last value it kept in memo. Any count
 * other than 1, 2 or 3, such as 0 or 4, leaves all three hidden.
 */
using UnityEngine;

public class FCI1 : MonoBehaviour
{
    GameSys gs;

    GameObject fs1;
    GameObject fs2;
    GameObject fs3;

    int memo;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();

        fs1 = GameObject.Find("FSICON1");
        fs2 = GameObject.Find("FSICON2");
        fs3 = GameObject.Find("FSICON3");
        fs1.SetActive(false);
        fs2.SetActive(false);
        fs3.SetActive(false);

        if (gs.rFScount() == 1)
        {
            fs1.SetActive(true);
        }
        else if (gs.rFScount() == 2)
        {
            fs1.SetActive(true);
            fs2.SetActive(true);
        }
        else if (gs.rFScount() == 3)
        {
            fs1.SetActive(true);
            fs2.SetActive(true);
            fs3.SetActive(true);
        }
    }

    void Update()
    {
        // memo starts at 0, so a count of 0 never redraws here, while any other count redraws once
        // on the first frame even though Start already drew it.
        if(memo != gs.rFScount())
        {
            fs1.SetActive(false);
            fs2.SetActive(false);
            fs3.SetActive(false);

            if (gs.rFScount() == 1)
            {
                fs1.SetActive(true);
            }
            else if (gs.rFScount() == 2)
            {
                fs1.SetActive(true);
                fs2.SetActive(true);
            }
            else if (gs.rFScount() == 3)
            {
                fs1.SetActive(true);
                fs2.SetActive(true);
                fs3.SetActive(true);
            }

            memo = gs.rFScount();
        }
    }
    
}
