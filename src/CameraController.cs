/*
 * Each frame casts a ray from this object along the first-person anchor's forward direction, up to
 * distance. If it strikes a collider tagged "Wall", the main camera eases toward the first-person
 * anchor; otherwise it eases toward the third-person anchor. Entering a trigger also nudges the
 * camera toward first person.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public float distance = 4.5f;
    public float timeFade = 2.1f;
    public GameObject fpsPosition;
    public GameObject tpsPosition;
    public Camera cameraMain = null;
    private RaycastHit cameraHit;
    private Ray checkRay;
    // Use this for initialization
    void Start()
    {
        checkRay = new Ray();
    }

    // Update is called once per frame
    void Update()
    {
        checkRay.origin = this.transform.position;
        checkRay.direction = fpsPosition.transform.forward;
        Debug.DrawRay(checkRay.origin, checkRay.direction * distance, Color.red);
        if(Physics.Raycast(checkRay, out cameraHit,distance))
        {
            if(cameraHit.collider.tag == "Wall")
            {
                // The blend factor is Time.deltaTime * timeFade. At 60 fps that is about 0.0167 *
                // 2.1 ≈ 0.035, so the camera closes roughly 3.5% of the remaining gap each frame
                // and eases in without landing exactly.
                cameraMain.transform.position = Vector3.Lerp(cameraMain.transform.position, fpsPosition.transform.position, Time.deltaTime * timeFade);
            }
            else
            {
                cameraMain.transform.position = Vector3.Lerp(cameraMain.transform.position, tpsPosition.transform.position, Time.deltaTime * timeFade);
            }
        }
        else
        {
            cameraMain.transform.position = Vector3.Lerp(cameraMain.transform.position, tpsPosition.transform.position, Time.deltaTime * timeFade);
        }
    }

    private void OnTriggerEnter(Collider collider)
    {
        // This is a single blend step, since OnTriggerEnter runs once per entry.
        cameraMain.transform.position = Vector3.Lerp(cameraMain.transform.position, fpsPosition.transform.position, Time.deltaTime * timeFade);
    }
}
