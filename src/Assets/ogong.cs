/*
 * Boss behaviour built on boss. Each frame it counts down attackcool, applies turning and forward
 * lunges, plays the death animation once hp reaches 0, and switches to a second phase at half hp.
 * It chases the player from 13 or more units away and attacks when closer. New attacks start only
 * when no animation is playing, so each one finishes before the next choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class ogong : boss {
    
    
    void Start () {
        base.Start ();
        ani.Play ("ogong start");
        
       
        
    }
    
   
    void Update () {
        // The cooldown runs down to -3, so the run attacks below, which wait for -1, come about
        // one second after melee attacks open up at 0.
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
            // Local down is the boss's forward direction, the same axis the chase movement below
            // uses.
            this.transform.Translate (new Vector2(0, -1) *Time.deltaTime *attackmovespeed, Space.Self);
        }
        // life makes this branch run once; clearing both weapon flags keeps a hit that is still
        // armed from landing during the death animation.
        if(hpscr.hp<=0&&life){
            life=false;
            ani.Stop();
            ani.Play("ogong die");
            attackmove =false;
            lookr=false;
            lookl=false;
            canlook=false;
            weapen.redattack=false;
            weapen.canattack=false;
        }
        // Waits for the current animation to end, then plays the phase change once. Example: with
        // maxhp 1000 the switch comes at hp 500 or below.
        if(!ani.isPlaying&&!paze&&hpscr.hp<=maxhp/2){
            ani.Play("ogong 2paze");
            paze=true;
        }
        if(!ani.isPlaying&&Vector2.Distance(transform.position,player.transform.position)>=13&&!paze){
            Lookat2d(130);
            transform.Translate(Vector3.down*4.5f*Time.deltaTime);
            if(attackcool<=-1){
                ani.Play("ogong run swing");
            }
        }
        if(!ani.isPlaying&&Vector2.Distance(transform.position,player.transform.position)>=13&&paze){
            Lookat2d(130);
            transform.Translate(Vector3.down*5.5f*Time.deltaTime);
            if(attackcool<=-1){
                // Integer Random.Range leaves out its upper bound, so g runs from 0 to 3; g 3
                // plays nothing and the boss just keeps running that frame.
                int g=Random.Range(0,4);
                if(g==0){ani.Play("ogong run swing2");}
                if(g==1){ani.Play("ogong garorun");}
                if(g==2){ani.Play("ogong garorunback");}
                 
            }
        }
        if(Vector2.Distance(transform.position,player.transform.position)<=13&&!paze){
            if(!ani.isPlaying){
                Lookat2d(100);
            }
            if(!ani.isPlaying&&attackcool<=0&&front.on){
                int a=Random.Range(0,4);
                if(a==0){
                    ani.Play("ogong swing1");
                }
                if(a==1){
                    ani.Play("ogong swing2");
                }
                if(a==2){
                    ani.Play("ogong zzi1");
                }
                if(a==3){
                    ani.Play("ogong spin");
                }
            }
            else if(!ani.isPlaying&&attackcool<=0&&back.on){
                   
                }
        }
        if(Vector2.Distance(transform.position,player.transform.position)<=13&&paze){
            if(!ani.isPlaying){
                Lookat2d(100);
            }
            if(!ani.isPlaying&&attackcool<=0&&front.on){
                // In the second phase a runs from 0 to 4, so each of the five attacks has a 1 in 5
                // chance.
                int a=Random.Range(0,5);
                if(a==0){
                    ani.Play("ogong garorunback");
                }
                if(a==1){
                    ani.Play("ogong swing2");
                }
                if(a==2){
                    ani.Play("ogong zzi1");
                }
                if(a==3){
                    ani.Play("ogong spin");
                }
                if(a==4){
                    ani.Play("ogong swing zzi");
                }
            }
            else if(!ani.isPlaying&&attackcool<=0&&back.on){
                   
                }
        }
    }
    
}
