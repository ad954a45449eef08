/*
 * Places this object 5 units beyond the camera's near plane along its forward axis and scales it
 * to fill the view at that depth.
 */
using UnityEngine;

//SetFront.cs

public class SetFront : MonoBehaviour {
    
    public GameObject activeCamera;
    
    void Start()
    {
		float distance = 5.0f;
        float depthLevel = activeCamera.GetComponent<Camera>().nearClipPlane + distance;
        // Visible height at depth d is 2·d·tan(fov/2). For example, fov 60 and near 0.3 give depth
        // 5.3 and height ≈ 6.12.
        float scale = Mathf.Tan(activeCamera.GetComponent<Camera>().fieldOfView * Mathf.Deg2Rad * 0.5f) * depthLevel * 2.0f;
        
        Vector3 position = activeCamera.transform.position + activeCamera.transform.forward * depthLevel;
        transform.position = position;
        transform.localScale = new Vector3(scale * activeCamera.GetComponent<Camera>().aspect, scale, 0.02f);
    }
}
