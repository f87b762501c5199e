// Stand-in for the car controller package (RCC), not the package itself: no car physics, only the
// members the game calls.
using UnityEngine;

public class RCC_MobileButtons : MonoBehaviour
{
    public float _factor = 1;
}

public class RCC_Settings
{
    public bool useSteeringWheelForSteering;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    /// <summary>Sets the car upright where it stands, keeping its heading.</summary>
    public void ResetCar()
    {
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
    }
}

public class RCC_Camera : MonoBehaviour
{
    public enum CameraMode { TPS, FPS, WHEEL, FIXED }
    public CameraMode cameraMode;

    public void ChangeCamera()
    {
        cameraMode = (CameraMode)(((int)cameraMode + 1) % 4);
    }
}
