/*
 * Dark lord boss built on doubleboss, with two weapons and projectile attacks. Update runs the
 * same cooldown, look, movement, death and phase steps as the other bosses, using maxhp/2 as the
 * phase threshold. Beyond 11 units it walks toward the player, and once the cooldown has fallen to
 * -2 it picks a shot or a run clip depending on whether the player is 20 or more units away.
 * Within 11 units it picks among six front attacks or two back attacks, with a second set of clips
 * in phase 2. bodyfire and rightfire spawn the bullet prefabs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class darklord : doubleboss
{
    public GameObject darkbullet;
    public GameObject shottrans;
    public GameObject rightfirezone;
    public GameObject rightfirer;
    public GameObject bigbullet;
    void Start()
    {
        base.Start();
        ani.Play("darklord start");
    }

    void Update()
    {

        if (attackcool > -3)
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
            transform.Translate(new Vector2(0, -1) * Time.deltaTime * attackmovespeed, Space.Self);
        }
        // Both weapons are cleared on death so that neither keeps dealing damage while the death
        // clip plays.
        if (hpscr.hp <= 0 && life == true)
        {
            life = false;
            ani.Stop();
            ani.Play("darklord die");
            attackmove = false;
            lookr = false;
            lookl = false;
            canlook = false;
            rightweapen.redattack = false;
            rightweapen.canattack = false;
            leftweapen.redattack = false;
            leftweapen.canattack = false;
        }
        // maxhp comes from the body's hp at Start, so a boss that starts at 3000 enters phase 2 at
        // 1500 or less.
        if (!ani.isPlaying && !paze && hpscr.hp <= maxhp/2)
        {
            ani.Play("darklord 2paze");
            paze = true;
        }
        //적과의 거리가 11이상일떄
        if (!ani.isPlaying && Vector2.Distance(transform.position, player.transform.position) >= 11)
        {
            Lookat2d(130);
            transform.Translate(Vector3.down * 3.5f * Time.deltaTime);
            // Ranged and run picks need attackcool at -2, two seconds past the point where melee
            // is allowed: after attackcooltime(1), melee can start after 1 s and these after 3 s.
            if (!ani.isPlaying && !paze && attackcool <= -2)
            {
                if (Vector2.Distance(transform.position, player.transform.position) >= 20)
                {
                    // The int overload of Random.Range excludes its upper bound, so a is 0 or 1
                    // with equal odds.
                    int a = Random.Range(0, 2);
                    {
                        if (a == 0) { ani.Play("darklord rightshot1"); }
                        if (a == 1) { ani.Play("darklord run1"); }
                    }
                }
                else {
               
                    int a = Random.Range(0, 2);
                    {
                        if (a == 0) { ani.Play("darklord run1"); }
                        if (a == 1) { ani.Play("darklord run2"); }
                    }
                }
            }
            if (!ani.isPlaying && paze && attackcool <= -2)
            {
                if (Vector2.Distance(transform.position, player.transform.position) >= 20)
                {
                    int a = Random.Range(0, 2);
                    {
                        if (a == 0) { ani.Play("darklord rightshot2"); }
                        if (a == 1) { ani.Play("darklord run12"); }
                    }
                }
                else
                {
                    
                    int a = Random.Range(0, 2);
                    {
                        if (a == 0) { ani.Play("darklord run12"); }
                        if (a == 1) { ani.Play("darklord run2"); }
                    }
                }
            }
        }
        //적과의 거리가 11이하일떄
        if (Vector2.Distance(transform.position, player.transform.position) <= 11 && !paze)
        {
            if (!ani.isPlaying) { Lookat2d(100); }
            if (!ani.isPlaying && attackcool <= 0 && front.on)
            {
                // a runs from 0 to 5, with one clip for each value, so each front attack has a
                // one-in-six chance.
                int a = Random.Range(0, 6);
                {
                    if (a == 0) { ani.Play("darklord swing1"); }   
                    if (a == 1) { ani.Play("darklord swing2"); }                    
                    if (a == 2) { ani.Play("darklord swing3"); }
                    if (a == 3) { ani.Play("darklord zzi1"); }
                    if (a == 4) { ani.Play("darklord fire1"); }
                    if (a == 5) { ani.Play("darklord shot1"); }
                }
            }
            else if (!ani.isPlaying && attackcool <= 0 && back.on)
            {
                // This is reached only when the front trigger's on flag is clear, and a of 0 or 1
                // picks a back swing or a shot.
                int a = Random.Range(0, 2);

                {
                    if (a == 0) { ani.Play("darklord backswing"); }
                    if (a == 1) { ani.Play("darklord shot1"); }
                }
            }
        }
        if (Vector2.Distance(transform.position, player.transform.position) <= 11 && paze)
        {
            if (!ani.isPlaying) { Lookat2d(100); }
            if (!ani.isPlaying && attackcool <= 0 && front.on)
            {
                int a = Random.Range(0, 6);
                {
                    if (a == 0) { ani.Play("darklord swing12"); }
                    if (a == 1) { ani.Play("darklord swing22"); }
                    if (a == 2) { ani.Play("darklord swing32"); }
                    if (a == 3) { ani.Play("darklord zzi2"); }
                    if (a == 4) { ani.Play("darklord fire1"); }
                    if (a == 5) { ani.Play("darklord shot2"); }
                }
            }
            else if (!ani.isPlaying && attackcool <= 0 && back.on)
            {
                int a = Random.Range(0, 2);

                {
                    if (a == 0) { ani.Play("darklord backswing"); }
                    if (a == 1) { ani.Play("darklord shot2"); }
                }
            }
        }

    }
    void bodyfire()
    {
        // Twelve bullets 30° apart cover the full 360°, each turned from shottrans's rotation; for
        // example, i = 3 adds 90° to its z angle.
        for(int i = 0; i<12; i ++)
        { 
        GameObject bullet = Instantiate(darkbullet);
        bullet.transform.rotation = Quaternion.Euler(shottrans.transform.eulerAngles.x, shottrans.transform.eulerAngles.y, shottrans.transform.eulerAngles.z + i*30);
        // Only x and y come from shottrans, and z keeps the value the new instance already has.
        bullet.transform.position = new Vector3(shottrans.transform.position.x, shottrans.transform.position.y, bullet.transform.position.z);
        }
    }
    void rightfire()
    {
        GameObject spawn = Instantiate(bigbullet);
        spawn.transform.rotation = rightfirer.transform.rotation;
        // The big bullet takes rightfirer's rotation but rightfirezone's x and y, so its aim and
        // its spawn point come from two different objects.
        spawn.transform.position = new Vector3(rightfirezone.transform.position.x, rightfirezone.transform.position.y, spawn.transform.position.z);
    }
}
