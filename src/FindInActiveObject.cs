/*
 * Renames every Transform under this object, including itself and inactive children, to ACTIVE or
 * INACTIVE by activeInHierarchy, printing Y or N for each. It also runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FindInActiveObject : MonoBehaviour
{
    void Start()
    {
        foreach (Transform child in GetComponentsInChildren(typeof(Transform), true))
        {
            if (child.gameObject.activeInHierarchy)
            {
                child.gameObject.name = "ACTIVE";
                print("Y");
            }
            else
            {
                child.gameObject.name = "INACTIVE";
                print("N");
            }
            print("kk1");
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
