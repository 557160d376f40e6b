/*
 * In LateUpdate, after other movement, places this object partway from PosObj toward
 * CanvasCameraObj.
 */
using UnityEngine;

public class MovePosScript : MonoBehaviour
{
    public GameObject PosObj;
    public GameObject CanvasCameraObj;
    /// <summary>
    /// Shindo is the lerp weight toward the camera: 0 keeps PosObj's position, 1 the camera's, and
    /// 0.2 moves 20 percent of the way.
    /// </summary>
    public float Shindo = 0.2f;

    // Start is called before the first frame update
    void Start()
    {

    }

    void LateUpdate()
    {
        Vector3 vec = transform.position;

        vec.x = Mathf.Lerp(PosObj.transform.position.x, CanvasCameraObj.transform.position.x, Shindo);

        vec.y = Mathf.Lerp(PosObj.transform.position.y, CanvasCameraObj.transform.position.y, Shindo);

        vec.z = Mathf.Lerp(PosObj.transform.position.z, CanvasCameraObj.transform.position.z, Shindo);

        transform.position = vec;
    }
}
