/*
 * Gives D-pad menu navigation a starting point: the first nonzero reading on either D-pad axis
 * selects the configured object in the event system, once per enabled period.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ZBlastGuiManager : MonoBehaviour
{
    public EventSystem eventSystem;
    public GameObject selectedObject;

    private bool buttonSelected;


    void Start()
    {

    }

    void Update()
    {
        if (Input.GetAxisRaw("Player1JoyDpadY") != 0 && buttonSelected == false)
        {
            eventSystem.SetSelectedGameObject(selectedObject);
            buttonSelected = true; 
        }
        if (Input.GetAxisRaw("Player1JoyDpadX") != 0 && buttonSelected == false)
        {
            eventSystem.SetSelectedGameObject(selectedObject);
            buttonSelected = true;

        }

    }

    void OnDisable()
    {
        // Clearing the flag lets the next enabled period select the object again on D-pad input.
        buttonSelected = false;
    }
}
