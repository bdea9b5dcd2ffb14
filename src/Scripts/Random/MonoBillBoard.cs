/*
 * Each frame copies the main camera's rotation onto this object, so it always faces the camera's
 * way.
 */
using UnityEngine;

public class MonoBillBoard : MonoBehaviour
{
    void Update()
    {
        if (Camera.main != null)
        {
            Vector3 cameraEuler = Camera.main.transform.eulerAngles;
            transform.eulerAngles = cameraEuler;
        }
    }
}
