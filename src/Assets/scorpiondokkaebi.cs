/*
 * Boss built on doubleboss with two weapon hitboxes. It counts attackcool down to -3, turns and
 * lunges as flags direct, dies once at hp 0, and switches phase at half hp. It chases from 10 or
 * more units away. Within 10 units, with no animation playing and the cooldown done, it plays a
 * random front attack or the back attack.
 */
using UnityEngine;
using UnityEngine.UI;

public class scorpiondokkaebi : doubleboss {
    
    
    void Start () {
        base.Start ();
        ani.Play ("dokkaebi start");
        
       
        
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
        // Both rightweapen and leftweapen have their flags cleared, so neither hand can land an
        // armed hit during the death animation.
        if(hpscr.hp<=0&&life){
            life=false;
            ani.Stop();
            ani.Play("dokkaebi die");
            attackmove =false;
            lookr=false;
            lookl=false;
            canlook=false;
            rightweapen.redattack=false;
            rightweapen.canattack=false;
            leftweapen.redattack=false;
            leftweapen.canattack=false;
        }
        if(!ani.isPlaying&&!paze&&hpscr.hp<=maxhp/2){
            ani.Play("dokkaebi 2paze");
            paze=true;
        }
        // Chase speed is 3.5 units per second in both phases; only the choice of attack depends on
        // paze.
        if(!ani.isPlaying&&Vector2.Distance(transform.position,player.transform.position)>=10){
            Lookat2d(130);
            transform.Translate(Vector3.down*3.5f*Time.deltaTime);
        }
        if(Vector2.Distance(transform.position,player.transform.position)<=10&&!paze){
            if(!ani.isPlaying){
                Lookat2d(100);
            }
            if(!ani.isPlaying&&attackcool<=0&&front.on){
                // First phase: a runs from 0 to 3, an even 1 in 4 pick among four attacks.
                int a=Random.Range(0,4);
                if(a==0){
                    ani.Play("dokkaebi swing1");
                }
                if(a==1){
                    ani.Play("dokkaebi swing2");
                }
                if(a==2){
                    ani.Play("dokkaebi tail1");
                }
                if(a==3){
                    ani.Play("dokkaebi blow1");
                }
            }
            else if(!ani.isPlaying&&attackcool<=0&&back.on){
                 // back.on is checked only after the front condition fails, so when both front.on
                 // and back.on are set the boss makes a front attack.
                 ani.Play("dokkaebi back1");   
                }
        }
        if(Vector2.Distance(transform.position,player.transform.position)<=10&&paze){
            if(!ani.isPlaying){
                Lookat2d(100);
            }
            if(!ani.isPlaying&&attackcool<=0&&front.on){
                // The second phase adds a fifth attack and swaps tail1 and blow1 for their
                // second-phase versions, each chosen 1 time in 5.
                int a=Random.Range(0,5);
                if(a==0){
                    ani.Play("dokkaebi swing1");
                }
                if(a==1){
                    ani.Play("dokkaebi swing2");
                }
                if(a==2){
                    ani.Play("dokkaebi tail2");
                }
                if(a==3){
                    ani.Play("dokkaebi blow2");
                }
                if(a==4){
                    ani.Play("dokkaebi swingfast1");
                }
            }
            else if(!ani.isPlaying&&attackcool<=0&&back.on){
                 ani.Play("dokkaebi back1");   
                }
        }
    }
    
}
