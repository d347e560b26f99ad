/*
 * Moves a button toward a destination x each frame and spawns a Saver when the button is clicked.
 * Start puts the destination 500 units right of the button's starting x.
 */
using UnityEngine;
using UnityEngine.UI;
public class buttonController : MonoBehaviour
{
    public float xdest;
    public float goodpos1;
    public float goodpos2;
    public Button btx;
    [SerializeField]
    private Saver sv;
    // Start is called before the first frame update
    void Start()
    {
        goodpos1 = btx.transform.position.x;
        goodpos2 = goodpos1 + 500;
        xdest = goodpos2;
        btx.onClick.AddListener(Click);
    }

    // Update is called once per frame
    void Update()
    {
        float xpos = btx.transform.position.x;
        float ypos = btx.transform.position.y;
        float zpos = btx.transform.position.z;
        if (xpos>xdest)
        {
            // Eases 10% of the remaining distance each frame when approaching from the right: at x
            // 600 with xdest 500, the next frames give 590 and then 581. From the left, as Start
            // leaves it, the else branch snaps the button to xdest at once.
            btx.transform.SetPositionAndRotation(new Vector3(0.9f * xpos + 0.1f * xdest, ypos, zpos), Quaternion.identity);
        } else {
            btx.transform.SetPositionAndRotation(new Vector3(xdest, ypos, zpos), Quaternion.identity);
        }
        
    }

    void Click()
    {
        Instantiate(sv);
    }
}
