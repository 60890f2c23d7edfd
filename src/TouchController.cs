using UnityEngine;

/// <summary>
/// Turns each new touch into an OnMouseDown message on the 3D collider it hits.
/// </summary>
public class TouchController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit = new RaycastHit();

        for (int i = 0; i < Input.touchCount; ++i)
        {
            if (Input.GetTouch(i).phase.Equals(TouchPhase.Began))
            {
                // Construct a ray from the current touch coordinates
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(i).position), out hit))
                {
                    // SendMessage requires a receiver by default, so hitting an object without
                    // OnMouseDown logs an error.
                    hit.transform.gameObject.SendMessage("OnMouseDown");
                }
            }
        }
    }
}
