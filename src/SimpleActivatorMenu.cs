using UnityEngine;

public class SimpleActivatorMenu : MonoBehaviour
{
    // An array of objects that will be turned on / off
    public GameObject[] objects;


    private int currentActiveObject;


    private void OnEnable()
    {
        // Objects are not switched here, so with three objects the first press activates index 1.
        currentActiveObject = 0;
    }


    private void Update()
    {
        // Toggle the active GameObject when the NextCamera button is pressed
        if (CrossPlatformInput.GetButtonDown("NextCamera"))
        {
            // Figure out which is the next object in the array
            int nextActiveObject = currentActiveObject + 1 >= objects.Length ? 0 : currentActiveObject + 1;

            // Iterate through our array of objects and disable the ones we don't need
            for (int i = 0; i < objects.Length; i++)
            {
                // Leaves exactly one object active; after the last index it wraps to 0, e.g. 2
                // becomes 0 with three objects.
                objects[i].SetActive(i == nextActiveObject);
            }

            // Save the next active object for next time
            currentActiveObject = nextActiveObject;
        }
    }
}
