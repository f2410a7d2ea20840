/*
 * Drives a two-weapon boss each frame on top of doubleboss, using the same steps as the one-weapon
 * boss. These are a cooldown countdown, the look and move flags, a one-time death that disarms
 * both weapons, and a one-time switch to phase 2 at 1250 hp or less. Between clips it walks toward
 * a player 10 or more units away, or swings front or back when the player is within 10 units and
 * the cooldown has expired.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class doublebossscript : doubleboss
{
    void Start()
    {
        base.Start();
        ani.Play("start");
    }

    // Update is called once per frame
    void Update()
    {
        // attackcool stops falling once it is at -3 or below.
        if(attackcool > -3)
        {
            attackcool -= Time.deltaTime;
        }
      
        if (canlook == true)
        {
            Lookat2d(lookspeed);
        }
        if (lookr)
        {
            transform.Rotate(new Vector3(0, 0, -1), lookspeed * Time.deltaTime);
        }
        if (lookl)
        {
            transform.Rotate(new Vector3(0, 0, 1), lookspeed * Time.deltaTime);
        }
        if (attackmove)
        {
            // attackmove pushes the boss along its local down, the direction Lookat2d aims at the
            // player, at attackmovespeed units per second.
            transform.Translate(new Vector2(0, -1) * Time.deltaTime * attackmovespeed, Space.Self);
        }
        if (hpscr.hp <= 0 && life == true)
        {
            life = false;
            ani.Stop();
            ani.Play("die");
            attackmove = false;
            lookr = false;
            lookl = false;
            canlook = false;
            rightweapen.redattack = false;
            rightweapen.canattack = false;
            leftweapen.redattack = false;
            leftweapen.canattack = false;
        }
        if (!ani.isPlaying && !paze && hpscr.hp <= 1250)
        {
            ani.Play("2paze");
            paze = true;
        }
        //적과의 거리가 10이상일떄
        if (!ani.isPlaying && Vector2.Distance(transform.position, player.transform.position) >= 10)
        {
            // At exactly 10 units, this block and the close-range block below can both run in the
            // same frame.
            Lookat2d(130);
            transform.Translate(Vector3.down * 3.5f * Time.deltaTime);
        }
        //적과의 거리가 10이하일떄
        if (Vector2.Distance(transform.position, player.transform.position) <= 10 && !paze)
        {
            if (!ani.isPlaying) { Lookat2d(100); }
            // front is checked first, so a back swing is chosen only when the front trigger's on
            // flag is clear.
            if (!ani.isPlaying && attackcool <= 0 && front.on)
            {
                int a = Random.Range(0, 1);
                {if (a == 0) { ani.Play("swing1"); }
                }
            }
            else if (!ani.isPlaying && attackcool <= 0 && back.on)
            {
                    ani.Play("back swing1");
            }
        }
        //적과의 거리가 10이하일떄
        if (Vector2.Distance(transform.position, player.transform.position) <= 10 && paze)
        {
            if (!ani.isPlaying) { Lookat2d(100); }
            if (!ani.isPlaying && attackcool <= 0 && front.on)
            {
                int a = Random.Range(0, 1);
                {
                    if (a == 0) { ani.Play("swing1"); }
                    if (a == 1) { ani.Play("swing1"); }
                   
                }
            }
            else if (!ani.isPlaying && attackcool <= 0 && back.on)
            {
                ani.Play("back swing1");
            }
        }

    }
}
