using UnityEngine;

public class cameraController : MonoBehaviour
{

    public Camera camera;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
