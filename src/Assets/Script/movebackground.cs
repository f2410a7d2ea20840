/*
 * Works a virtual joystick. Start shifts the pad by 30 units according to "optionmove" and records
 * the stick's resting centre. Pointer down and pointer enter move the stick toward the pointer,
 * held within bumwi of the centre. They also store the unit direction in rotate and set moving to
 * true. Pointer exit recentres the stick and clears moving.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class movebackground : MonoBehaviour
{

    public Vector2 rotate;
    private Vector2 first;
    public Transform stick;
    public Transform back;
    public bool moving;
    private float dis;
    /// <summary>
    /// This is the largest distance the stick may move from its centre, in the same units as
    /// pointer positions.
    /// </summary>
    public int bumwi = 160;
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("optionmove") == 1) transform.Translate(new Vector3(0, 30, 0));
        if (PlayerPrefs.GetInt("optionmove") == 2) transform.Translate(new Vector3(30, 0, 0));
        if (PlayerPrefs.GetInt("optionmove") == 3) transform.Translate(new Vector3(30, 30, 0));
        first = stick.position;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnPointDown(BaseEventData _data)
    {

        PointerEventData ped = _data as PointerEventData;
        Vector2 pos = ped.position;
        // For example, with centre (100,100) and the pointer at (400,500), dis is 500 and rotate
        // is (0.6,0.8). Since 500 is at least 160, the stick goes to (196,228). A pointer exactly
        // at the centre gives a zero direction, so the stick stays put.
        rotate = (pos - first).normalized;

        dis = Vector2.Distance(pos, first);
        if (dis >= bumwi)
        {
            stick.position = first + rotate * bumwi;
        }
        if (dis < bumwi)
        {
            stick.position = first + rotate * dis;
        }
        moving = true;
    }
    /// <summary>
    /// This repeats OnPointDown, so a pointer that comes back into the area takes control again.
    /// </summary>
    public void OnPointEnter(BaseEventData _data)
    {
        PointerEventData ped = _data as PointerEventData;
        Vector2 pos = ped.position;
        rotate = (pos - first).normalized;

        dis = Vector2.Distance(pos, first);
        if (dis >= bumwi)
        {
            stick.position = first + rotate * bumwi;
        }
        if (dis < bumwi)
        {
            stick.position = first + rotate * dis;
        }
        moving = true;
    }
    public void OnPointEixt(BaseEventData data)
    {
        stick.position = first;
        moving = false;
    }
}
