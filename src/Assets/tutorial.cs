/*
 * Tutorial boss built on boss that alternates two swings. Once attackcool is 0 or below and
 * nothing is playing, it plays swing1 or swing2 depending on attack1. It dies once at hp 0 with
 * its weapon disarmed.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorial : boss {
    /// <summary>
    /// Selects the next swing; inside this class only setattack1 and setattack2 change it.
    /// </summary>
    public bool attack1=true;
    
    
    void Start () {
        base.Start ();
        ani.Play ("tutorial start");
        
       
        
    }
    
   
    void Update () {
        if(attackcool>-3){
            attackcool -=Time.deltaTime;
        }
        if (canlook) {
            Lookat2d (lookspeed);
           
        }
        if (lookr) {
            
            transform.Rotate (new Vector3 (0, 0, -1), lookspeed * Time.deltaTime, Space.Self);
        }
        if (lookl) {
            
            transform.Rotate (new Vector3 (0, 0, 1), lookspeed * Time.deltaTime, Space.Self);
        }
         
 
        if (attackmove) {
            this.transform.Translate (new Vector2(0, -1) *Time.deltaTime *attackmovespeed, Space.Self);
        }
        if(hpscr.hp<=0&&life){
            life=false;
            ani.Stop();
            ani.Play("tutorial die");
            attackmove =false;
            lookr=false;
            lookl=false;
            canlook=false;
            weapen.redattack=false;
            weapen.canattack=false;
        }
        
        if(!ani.isPlaying&&attackcool<=0){
            if(attack1){
                
                ani.Play("tutorial swing1");
            }
            else{
                
           
                ani.Play("tutorial swing2");
                
            }
        }
        
      
    }
    /// <summary>
    /// Neither setter is called from this class's own code; whatever calls them decides whether the
    /// next free frame plays swing1 or swing2.
    /// </summary>
    void setattack1(){
        attack1=true;
        
    }
    void setattack2(){
        attack1=false;
    }
}
