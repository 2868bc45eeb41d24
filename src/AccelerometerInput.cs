using UnityEngine;

/// <summary>
/// AcceleromterInput for mobile including phones or tablets.Based on phones acccelerometer values car rotates left and right.
/// </summary>
public class AccelerometerInput : MonoBehaviour
{
    public float excloValue;
    float smoothSteer;
    CarControllerV2 car;

    // Use this for initialization
    void Start()
    {
        car = transform.GetComponent<CarControllerV2>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Tilt on the x axis is eased toward the raw reading, so at 60 fps about a quarter of
            // the gap closes each frame (1/60 * 15).
            smoothSteer = Mathf.Lerp(smoothSteer, Input.acceleration.x, Time.deltaTime * 15.0f);
            car.steerInput = smoothSteer;
        }

        if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            // Zero input leaves steerInput unchanged, so in the editor the last steering value
            // holds after the key is released.
            if(Input.GetAxis("Horizontal") > 0)
            {
                smoothSteer = Mathf.Lerp(smoothSteer, Input.GetAxis("Horizontal"), Time.deltaTime * 3);
                car.steerInput = smoothSteer;
            }
            if (Input.GetAxis("Horizontal") < 0)
            {
                smoothSteer = Mathf.Lerp(smoothSteer, Input.GetAxis("Horizontal"), Time.deltaTime * 3);
                car.steerInput = smoothSteer;
            }
        }

    }
}
