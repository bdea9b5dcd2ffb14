/*
 * Bundles a camera with its transform, starting position and main-camera flag.
 */
using UnityEngine;

public class CameraShakeItem
{
    public Camera camera;
    public Vector3 camSrcPos;
    public Transform tranCam;
    public bool isMainCam;
}
