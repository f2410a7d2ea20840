/*
 * Runs a magic golem boss that mixes ranged shots with close attacks, using the shared boss loop.
 * The loop counts down the cooldown, applies turning and lunging, handles a one-time death and a
 * phase switch at half of maxhp, and picks attacks by distance. Past 7 units it walks in and fires
 * ranged attacks. Within 7 it picks close attacks or back moves. bodyfire and rightfire create the
 * projectiles and set their speed, damage, lifetime and starting pose from the golem or its right
 * arm.
 */
using UnityEngine;
using UnityEngine.UI;

//보스 몬스터 중 golem
public class magicgolem : doubleboss {
    /// <summary>
    /// Prefab copied by bodyfire.
    /// </summary>
    public GameObject leftbullet;
    /// <summary>
    /// Prefab copied by rightfire.
    /// </summary>
    public GameObject rightbullet;
    public GameObject leftfirezone;
    public GameObject rightfirezone;
    public GameObject leftfirerotate;
    public GameObject rightfirerotate;
    AudioSource lazer;
    //start함수

    void Start()
    {
        base.Start();
        // These Find calls replace whatever was assigned in the inspector with scene objects of
        // these names. If a name is missing, the field becomes null.
        leftfirezone = GameObject.Find("left fire");
        rightfirezone = GameObject.Find("right fire");
        leftfirerotate = GameObject.Find("golem left hand");
        rightfirerotate = GameObject.Find("golem right arm");
        // Cached once, so rightfire can play the laser sound without another lookup.
        lazer = transform.Find("sound").gameObject.transform.Find("lazer").GetComponent<AudioSource>();
        ani.Play("golem start"); //같은 오브젝트에서 ani를 가져와서 플레이
    }

    //Update() 함수
    void Update()
    {
        //공격 대기시간이 있다면 시간을 멈추게 한다.
        if (attackcool > -3f)
        {
            // The countdown stops once the value reaches -3 or lower.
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
            ani.Play("golem die");
            attackmove = false;
            lookr = false;
            lookl = false;
            canlook = false;
            rightweapen.redattack = false;
            rightweapen.canattack = false;
            leftweapen.redattack = false;
            leftweapen.canattack = false;
        }

        // The phase switch waits for the current animation to end, and paze makes it happen only
        // once.
        if (!ani.isPlaying && !paze && hpscr.hp <= maxhp / 2)
        {

            ani.Play("golem 2paze");
            paze = true;
        }

        // At 7 units or more the idle golem turns at 130 degrees per second and walks 3.5 units
        // per second toward the player.
        if (!ani.isPlaying && Vector2.Distance(transform.position, player.transform.position) >= 7 )
        {
            Lookat2d(130);
            transform.Translate(Vector3.down * 3.5f * Time.deltaTime);
            // The distance is checked again after the step, so a step that ends inside 7 units
            // skips the ranged pick this frame.
            if (!ani.isPlaying && Vector2.Distance(transform.position, player.transform.position) >= 7)
            {
                // Ranged picks need the cooldown at -0.5 or lower, half a second past the point
                // where close attacks would be allowed.
                if (attackcool <= -0.5f && paze == false)
                {
                    // In phase 1, each of the two right shots and "golem fire2" has a 1 in 3
                    // chance.
                    int randomnum = Random.Range(0, 3);
                    if (randomnum == 0)
                        ani.Play("golem rightshot1");
                    if (randomnum == 1)
                        ani.Play("golem rightshot2");
                    if (randomnum == 2)
                        ani.Play("golem fire2");
                }
                else if (attackcool <= -0.5f && paze == true)
                {
                    // Phase 2 uses a five-entry table, with a 1 in 5 chance each, including a
                    // swing and the combined "golem rightshotfire".
                    int randomnum = Random.Range(0, 5);
                    if (randomnum == 0)
                        ani.Play("golem swing2");
                    if (randomnum == 1)
                        ani.Play("golem rightshot3");
                    if (randomnum == 2)
                        ani.Play("golem rightshot4");
                    if (randomnum == 3)
                        ani.Play("golem rightshotfire");
                    if (randomnum == 4)
                        ani.Play("golem fire2");
                }
            }
        }

        if (Vector2.Distance(transform.position, player.transform.position) <= 7 && !paze)
        {
            if (!ani.isPlaying)
            {
                Lookat2d(100);
            }
            if (!ani.isPlaying && attackcool <= 0 && front.on == true)
            {
                // The close table includes "golem back", each entry with a 1 in 3 chance. When
                // only back.on is true, nothing is chosen.
                int randomnum = Random.Range(0, 3);
                if (randomnum == 0)
                    ani.Play("golem swing1");
                if (randomnum == 1)
                    ani.Play("golem fire1");
                if (randomnum == 2)
                    ani.Play("golem back");
            }
            else if (!ani.isPlaying && attackcool <= 0 && back.on == true)
            {

            }
        }

        if (Vector2.Distance(transform.position, player.transform.position) <= 7 && paze)
        {
            if (!ani.isPlaying)
            {
                Lookat2d(100);
            }
            if (!ani.isPlaying && attackcool <= 0 && front.on == true)
            {
                // In phase 2 the close table keeps fire1 and back, and swaps swing1 for "golem
                // rightshotfire" and swing2, each with a 1 in 4 chance.
                int randomnum = Random.Range(0, 4);
                if (randomnum == 0)
                    ani.Play("golem rightshotfire");
                if (randomnum == 1)
                    ani.Play("golem fire1");
                if (randomnum == 2)
                    ani.Play("golem swing2");
                if (randomnum == 3)
                    ani.Play("golem back");
            }
            else if (!ani.isPlaying && attackcool <= 0 && back.on == true)
            {

            }
        }
    }
    void bodyfire(float damage)
    {
        GameObject bullet = Instantiate(leftbullet);
        bullet.GetComponent<bullet>().speed = 30;
        // The damage is scaled by damagedd and kept as a float, with no truncation, unlike the int
        // weapon damage.
        bullet.GetComponent<bullet>().damage = damagedd * damage;
        bullet.GetComponent<bullet>().time = 5;
        bullet.GetComponent<bullet>().rotate = new Vector3(0, -1, 0);
        bullet.transform.rotation = transform.rotation;
        // The projectile starts at the golem's x and y. It keeps the prefab's own z, so its draw
        // depth comes from the prefab.
        bullet.transform.position = new Vector3(transform.position.x, transform.position.y, bullet.transform.position.z);
    }
    void rightfire(float damage)
    {
        GameObject bullet = Instantiate(rightbullet);
        // The right-hand shot is faster than bodyfire's, 80 against 30, with the same lifetime of
        // 5.
        bullet.GetComponent<bullet>().speed = 80;
        bullet.GetComponent<bullet>().damage = damagedd * damage;
        bullet.GetComponent<bullet>().time = 5;
        bullet.GetComponent<bullet>().rotate = new Vector3(-1, 0, 0);
        // Its aim comes from the right arm object found in Start, not from the golem body. A shot
        // fired during an arm animation follows the arm's current angle.
        bullet.transform.rotation = rightfirerotate.transform.rotation;
        bullet.transform.position = new Vector3(rightfirezone.transform.position.x, rightfirezone.transform.position.y, bullet.transform.position.z);
        // The laser sound plays on every right-hand shot.
        lazer.Play();
    }
}
