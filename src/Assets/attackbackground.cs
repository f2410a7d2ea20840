/*
 * Drives an on-screen joystick: pointer down or enter moves the stick knob toward the touch, no
 * farther than bumwi from its start, and publishes the unit direction in rotate, the distance in
 * dis and the held state in touch; pointer exit recentres the knob and clears touch.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class attackbackground : MonoBehaviour {
    
    public Vector2 rotate;
    Vector2 first;

    
    public Transform stick;

    
    public bool touch;


   
    public float dis;
    public int bumwi=160;


   
    void Start ()
    {
       
        
       
        // Records the knob's resting position, which is the centre for every later offset and the
        // point it returns to on exit.
        first = stick.position;
    }


   
    void Update ()
    {
        
    }

   
    public void OnPointDown(BaseEventData _data)
    {
        
        PointerEventData data = _data as PointerEventData;
        Vector2 now = data.position;



      
        rotate = (now - first).normalized;

   
        dis = Vector2.Distance(now, first);

      
        // Example: a touch 200 units from the centre with bumwi 160 puts the knob 160 along
        // rotate; at 100 away it sits on the touch itself.
        if (dis >=bumwi)
        {
            stick.position = first + rotate * bumwi;
        }
        
        if (dis < bumwi)
        {
            stick.position = first + rotate * dis;
        }

       
        touch = true;
    }

  
    public void OnPointEnter(BaseEventData _data)
    {
        
        PointerEventData data = _data as PointerEventData;
        Vector2 now = data.position;

        
        rotate = (now - first).normalized;

        
        dis = Vector2.Distance(now, first);


      
        if (dis >=bumwi)
        {
            stick.position = first + rotate * bumwi;
        }
        
        if (dis < bumwi)
        {
            stick.position = first + rotate * dis;
        }

       
        touch = true;
    }

    
    public void OnPointEixt(BaseEventData data)
    {
        
        stick.position = first;

        
        touch = false;
    }
} 
