/*
 * Orc boss built on boss. It counts attackcool down, turns and lunges as the base flags direct,
 * dies once at hp 0, and enters a second phase at half hp. It chases the player from 10 or more
 * units away, and within 10 units, with no animation playing and the cooldown done, it picks an
 * attack at random.
 */
using UnityEngine;
using UnityEngine.UI;

public class orc : boss {
    
    
    void Start () {
        base.Start ();
        ani.Play ("orc start");
        
       
        
    }
    
   
    void Update () {
        // The cooldown stops once it is at or below 0, which is all the attack checks here wait
        // for.
        if(attackcool>0){
            attackcool -=Time.deltaTime;
        }
        if (canlook) {
            Lookat2d (lookspeed);
           
        }
        if (lookr) {
            
            transform.Rotate (new Vector3 (0, 0, -1), lookspeed * Time.deltaTime, Space.Self);
        }
         
 
        if (attackmove) {
            this.transform.Translate (new Vector2(0, -1) *Time.deltaTime *attackmovespeed, Space.Self);
        }
        if(hpscr.hp<=0&&life){
            life=false;
            ani.Stop();
            ani.Play("orc die");
            attackmove =false;
            lookr=false;
            canlook=false;
            weapen.redattack=false;
            weapen.canattack=false;
        }
        if(!ani.isPlaying&&!paze&&hpscr.hp<=maxhp/2){
            ani.Play("orc 2paze");
            paze=true;
        }
        // Chasing works the same in both phases: 3.5 units per second along local down, turning at
        // a fixed 130 in each Lookat2d call.
        if(!ani.isPlaying&&Vector2.Distance(transform.position,player.transform.position)>=10){
            Lookat2d(130);
            transform.Translate(Vector3.down*3.5f*Time.deltaTime);
        }
        if(Vector2.Distance(transform.position,player.transform.position)<=10&&!paze){
            if(!ani.isPlaying){
                Lookat2d(100);
            }
            if(!ani.isPlaying&&attackcool<=0&&front.on){
                int a=Random.Range(0,3);
                if(a==0){
                    ani.Play("orc swing1");
                }
                if(a==1){
                    ani.Play("orc blow");
                }
                if(a==2){
                    ani.Play("orc zzi");
                }
            }
            else if(!ani.isPlaying&&attackcool<=0&&back.on){
                 // When the front check fails but back.on is set, the orc answers with its back
                 // swing in both phases.
                 ani.Play("orc back swing1");   
                }
        }
        if(Vector2.Distance(transform.position,player.transform.position)<=10&&paze){
            if(!ani.isPlaying){
                Lookat2d(100);
            }
            if(!ani.isPlaying&&attackcool<=0&&front.on){
                // Weighted pick over 0 to 6: swing1, blow2 and swing blow each get 2 chances in 7,
                // zzi turn gets 1 in 7.
                int a=Random.Range(0,7);
                if(a==0||a==1){
                    ani.Play("orc swing1");
                }
                if(a==2||a==3){
                    ani.Play("orc blow2");
                }
                if(a==4){
                    ani.Play("orc zzi turn");
                }
                if(a==5||a==6){
                    ani.Play("orc swing blow");
                }
            }
            else if(!ani.isPlaying&&attackcool<=0&&back.on){
                 ani.Play("orc back swing1");   
                }
        }
    }
    
}
