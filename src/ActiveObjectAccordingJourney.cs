/*
 * Reads the saved journey number from PlayerPrefs at startup and activates the route object mapped
 * to it; values outside 1 to 8 activate nothing.
 */
using UnityEngine;

public class ActiveObjectAccordingJourney : MonoBehaviour
{
    public GameObject _howarahToLucknow, _LucknowTohowarah, _DelhiToAgra, _AgraToDelhi;



    // Start is called before the first frame update
    void Start()
    {
        SetActiveTrueObjects();
    }

    public void SetActiveTrueObjects()
    {
        // Journeys 1, 2, 3 and 5 share the first object and 4 and 6 the second, while 7 and 8 each
        // have their own. Nothing is deactivated here.
        switch (PlayerPrefs.GetInt("SELECTED_JOURNEY"))
        {
            case 1:
            case 2:
            case 3:
            case 5:
                _howarahToLucknow.SetActive(true);
                break;

            case 4:
            case 6:
                _LucknowTohowarah.SetActive(true);
                break;
            case 7:
                _DelhiToAgra.SetActive(true);
                break;
            case 8:
                _AgraToDelhi.SetActive(true);
                break;
        }
    }

}
