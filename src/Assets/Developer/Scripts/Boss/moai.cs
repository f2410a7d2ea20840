/*
 * Runs a moai boss that fights in two modes. In phase 1 it stands still and fires "moai shot1"
 * whenever it is idle and the cooldown allows. From phase 2, at half of maxhp, it walks in from 11
 * units or more and uses close and back attacks. bodyfire shoots from the shottrans point. summer
 * spawns zombie copies at random grid spots while few small enemies remain. On death every object
 * tagged "small enemy" is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

//보스 몬스터 중 moai
public class infestmoai : doubleboss {
    /// <summary>
    /// Prefab copied by bodyfire.
    /// </summary>
    public GameObject moaibullet;
    /// <summary>
    /// Muzzle point whose position and rotation each shot copies.
    /// </summary>
    public GameObject shottrans;
    /// <summary>
    /// Prefab copied by summer.
    /// </summary>
    public GameObject zombie;
    AudioSource fire;
    //start함수

    void Start()
    {
        base.Start();
        fire = transform.Find("sound").gameObject.transform.Find("fire").GetComponent<AudioSource>();
        ani.Play("moai start"); //같은 오브젝트에서 ani를 가져와서 플레이
    }

    //Update() 함수
    void Update()
    {
        //공격 대기시간이 있다면 시간을 멈추게 한다.
        if (attackcool > -3f)
        {
            attackcool -= Time.deltaTime;
        }
        //방향 고정중이라면
        if (canlook)
        {
            //플레이어의 위치로 슬슬 바라보게 한다.
            Lookat2d(lookspeed);
        }
        //오른쪽 보기중이라면
        if (lookr)
        {
            //오른쪽으로 슬슬 돌린다.
            transform.Rotate(new Vector3(0, 0, -1), lookspeed * Time.deltaTime);
        }
        //왼쪽 보기중이라면
        if (lookl)
        {
            //왼쪽으로 슬슬 돌린다.
            transform.Rotate(new Vector3(0, 0, 1), lookspeed * Time.deltaTime);
        }

        if (attackmove)
        {
            transform.Translate(new Vector2(0, -1) * Time.deltaTime * attackmovespeed, Space.Self);
        }
        //hp가 0보다 작거나 같다면 and 살아있다면
        if (hpscr.hp <= 0 && life)
        {
            life = false;
            //ani.stop()함수로 모든 애니메이션을 멈추고
            ani.Stop();
            //die

            ani.Play("moai die");
            attackmove = false;
            lookr = false;
            lookl = false;
            canlook = false;
            rightweapen.redattack = false;
            rightweapen.canattack = false;
            leftweapen.redattack = false;
            leftweapen.canattack = false;
            // Removes every object tagged "small enemy" that exists at that moment, so summoned
            // zombies disappear with the boss.
            foreach (GameObject smallenemy in GameObject.FindGameObjectsWithTag("small enemy"))
            {
                Destroy(smallenemy);
            }
        }

        if (!ani.isPlaying && paze == false && hpscr.hp <= maxhp / 2 )
        {
            
            ani.Play("moai 2paze");
            paze = true;
        }
        // Movement only happens in phase 2: at 11 units or more the idle moai turns at 130 degrees
        // per second and walks 3.5 units per second toward the player.
        if (paze == true && !ani.isPlaying && Vector2.Distance(transform.position, player.transform.position) >= 11)
        {
            Lookat2d(130);
            transform.Translate(Vector3.down * 3.5f * Time.deltaTime);
            // The charge picks wait until the cooldown settles at -3. "moai runzzi1" fills two of
            // the three values, a 2 in 3 chance, and "moai shot2" has 1 in 3.
            if (attackcool <= -3f)
            {
                int randomnum = Random.Range(0, 3);
                if (randomnum == 0)
                    ani.Play("moai runzzi1");
                if (randomnum == 1)
                    ani.Play("moai runzzi1");
                if (randomnum == 2)
                    ani.Play("moai shot2");
            }


        }

        if (paze == false && !ani.isPlaying && attackcool <= 0)
        {
            // Random.Range(0, 1) always returns 0, so phase 1 always plays "moai shot1" once idle
            // with the cooldown at 0 or lower.
            int randomnum = Random.Range(0, 1);
            if (randomnum == 0)
                ani.Play("moai shot1");
        }

            // This range starts at 11, where the approach check ends. At exactly 11 units both can
            // run in the same frame.
            if (Vector2.Distance(transform.position, player.transform.position) <= 11 && paze)
        {
            if (!ani.isPlaying)
            {
                Lookat2d(100);
            }
            if (!ani.isPlaying && attackcool <= 0 && front.on == true)
            {
                int randomnum = Random.Range(0, 5);
                if (randomnum == 0)
                    ani.Play("moai shot2");
                if (randomnum == 1)
                    ani.Play("moai zzi1");
                if (randomnum == 2)
                    ani.Play("moai hug1");
                if (randomnum == 3)
                    ani.Play("moai swing1");
                if (randomnum == 4)
                    ani.Play("moai hug2");
            }
            else if (!ani.isPlaying && attackcool <= 0 && back.on == true)
            {
                // A player behind the moai gets either shot2 or back1, each with a 1 in 2 chance.
                int randomnum = Random.Range(0, 2);
                if (randomnum == 0)
                    ani.Play("moai shot2");
                if (randomnum == 1)
                    ani.Play("moai back1");
            }
        }
    }

    void bodyfire()
    {
        GameObject bullet = Instantiate(moaibullet);
        bullet.GetComponent<bullet>().speed = 30;
        // The base damage is fixed at 30 and scaled by damagedd, so a damagedd of 1.5 gives 45.
        bullet.GetComponent<bullet>().damage = damagedd * 30;
        bullet.GetComponent<bullet>().time = 3;
        bullet.GetComponent<bullet>().rotate = new Vector3(0, -1, 0);
        bullet.transform.rotation = shottrans.transform.rotation;
        // The shot starts at the muzzle's x and y and keeps the prefab's z.
        bullet.transform.position = new Vector3(shottrans.transform.position.x, shottrans.transform.position.y, bullet.transform.position.z);
        fire.Play();
    }
    void summer()
    {
        GameObject[] monster = GameObject.FindGameObjectsWithTag("small enemy");
        // A spawn happens only when four or fewer tagged small enemies exist, so each call adds at
        // most one.
        if(monster.Length <= 4)
        {
            // Int Random.Range excludes the upper bound, so each value runs from -10 to 10.
            // Multiplied by 3 below, spawn spots fall on a grid from -30 to 30.
            int xrandom = Random.Range(-10, 11);
            int yrandom = Random.Range(-10, 11);
            // The && pairs bind before ||, so this matches grid cell (0,3) or (0,4), world points
            // (0,9) and (0,12), and moves either one to (0,15).
            if (xrandom == 0 && yrandom == 3 || xrandom == 0 && yrandom == 4)
            {
                yrandom = 5;
            }
            GameObject small = Instantiate(zombie);
            // The z value of 10 is fixed for every spawn.
            small.transform.position = new Vector3(xrandom * 3, yrandom * 3, 10);
            // xrandom is reused for a random facing of 0 to 359 degrees about z.
            xrandom = Random.Range(0, 360);
            small.transform.rotation = Quaternion.Euler(0, 0, xrandom);
        }
    }
}
