/*
 * Drives a sword-wielding goblin boss every frame. It watches for hp drops to trigger a flinch,
 * counts down an attack cooldown, and applies the turning and forward-lunge flags. It then picks
 * an attack animation at random from a table chosen by distance to the player and by phase. The
 * small setters further down only change those flags, the weapon's damage and hit flags, or the
 * cooldown; Update turns the flags into motion. Falling to half of maxhp switches on a second
 * phase with larger attack tables, and winend pays the reward and unlocks items when the fight is
 * won.
 */
using UnityEngine;
using UnityEngine.UI;

//보스 몬스터 중 goblin
public class goblinswordmaster : boss {
    /// <summary>
    /// While true, damage() does nothing, so hits still lower hp but do not interrupt the current
    /// animation.
    /// </summary>
    bool superarmer;
    /// <summary>
    /// Last hp value seen by Update. A drop below it between frames is treated as one hit.
    /// </summary>
    float checkhp;
    //start함수

    void Start()
    {
        base.Start();
        ani.Play("goblin start"); //같은 오브젝트에서 ani를 가져와서 플레이
        // Starting from the current hp keeps the first Update from mistaking the initial value for
        // damage.
        checkhp = hpscr.hp;
    }

    //Update() 함수
    void Update()
    {
        //몹이 데미지를 받고 있는 도중인지
        if(checkhp > hpscr.hp)
        {
            // checkhp is updated even under superarmer, so a hit taken during superarmor never
            // causes a delayed flinch once it ends.
            damage();
            checkhp = hpscr.hp;
        }
        //공격 대기시간이 있다면 시간을 멈추게 한다.
        if(attackcool > -3f)
        {
            // The countdown stops once attackcool reaches -3 or lower, so it settles just below
            // -3. Ranged picks need it at -0.5 or lower and close picks at 0 or lower, so a longer
            // wait gives the ranged checks their chance.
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

        // Moves along the local down axis, which Lookat2d points at the player, so the lunge goes
        // toward where the boss faces.
        if (attackmove)
        {
            transform.Translate(new Vector2(0, -1) * Time.deltaTime * attackmovespeed, Space.Self);
        }
        //hp가 0보다 작거나 같다면 and 살아있다면
        if (hpscr.hp <= 0 && life)
        {
            // Clearing life makes this block run only once, so the die animation is not restarted
            // every frame.
            life= false;
            //ani.stop()함수로 모든 애니메이션을 멈추고
            ani.Stop();
            //die
            ani.Play("goblin die");
            // Turning and lunging stop and both weapon hit flags are cleared, so a swing cut short
            // by death cannot keep dealing damage.
            attackmove = false;
            lookr = false;
            lookl = false;
            canlook = false;
            weapen.redattack = false;
            weapen.canattack = false;
        }
        
        // Waiting until no animation plays lets the current attack finish before the phase-2
        // animation. With a maxhp of 1000 this fires once hp is 500 or less, and paze keeps it
        // from repeating.
        if(!ani.isPlaying && !paze && hpscr.hp <= maxhp/2)
        {
            ani.Play("goblin 2paze");
            paze = true;
        }

        // While idle and at least 3.5 units away, the boss turns toward the player at 180 degrees
        // per second and walks 5 units per second along its local down axis.
        if (!ani.isPlaying && Vector2.Distance(transform.position, player.transform.position) >= 3.5)
        {
            Lookat2d(180);
            transform.Translate(Vector3.down * 5 * Time.deltaTime);
            // The band from 6 up to 13 units uses mid-range attacks. Between 3.5 and 6 the boss
            // only walks, and the close check below can also fire there, because it starts at 5.
            if(Vector2.Distance(transform.position, player.transform.position) >= 6f && Vector2.Distance(transform.position, player.transform.position) < 13f)
            {
                if (attackcool <= -0.5f && paze == false)
                {
                    // Random.Range with ints excludes its upper bound, so this yields 0 to 3. Two
                    // of the four values play "goblin gorugi", giving it a 2 in 4 chance.
                    int randomnum = Random.Range(0, 4);
                    if (randomnum == 0)
                        ani.Play("goblin gorugi zzi");
                    if (randomnum == 1)
                        ani.Play("goblin gorugi");
                    if (randomnum == 2)
                        ani.Play("goblin gorugi");
                    if (randomnum == 3)
                        ani.Play("goblin short run swing");
                }

                if (attackcool <= -0.5f && paze == true)
                {
                    // The phase-2 table has 9 entries, and "goblin gorugi" fills three of them, so
                    // it is picked with a 3 in 9 chance.
                    int randomnum = Random.Range(0, 9);
                    if (randomnum == 0)
                        ani.Play("goblin gorugi zzi");
                    if (randomnum == 1)
                        ani.Play("goblin gorugi");
                    if (randomnum == 2)
                        ani.Play("goblin gorugi");
                    if (randomnum == 3)
                        ani.Play("goblin gorugi");
                    if (randomnum == 4)
                        ani.Play("goblin short run swing");
                    if (randomnum == 5)
                        ani.Play("goblin short run swing2");
                    if (randomnum == 6)
                        ani.Play("goblin short run swing3");
                    if (randomnum == 7)
                        ani.Play("goblin run swing");
                    if (randomnum == 8)
                        ani.Play("goblin run swing2");
                }
            }

            if(Vector2.Distance(transform.position, player.transform.position) >= 13f)
            {
                if (attackcool <= -0.5f && paze == false)
                {
                    // At 13 units or more, phase 1 chooses between two gap-closing attacks with
                    // equal odds. Phase 2 below adds a third.
                    int randomnum = Random.Range(0, 2);
                    if (randomnum == 0)
                        ani.Play("goblin run swing");
                    if (randomnum == 1)
                        ani.Play("goblin gorugi");
                }

                if (attackcool <= -0.5f && paze == true)
                {
                    int randomnum = Random.Range(0, 3);
                    if (randomnum == 0)
                        ani.Play("goblin run swing");
                    if (randomnum == 1)
                        ani.Play("goblin gorugi");
                    if (randomnum == 2)
                        ani.Play("goblin run swing2");
                }
            }

        }
        // Close attacks only start when front.on is true. When only back.on is true, nothing is
        // chosen, and the boss merely turns at 130 degrees per second.
        if (Vector2.Distance(transform.position, player.transform.position) <= 5 && !paze)
        {
            if (!ani.isPlaying)
            {
                Lookat2d(130);
            }
            if (!ani.isPlaying && attackcool <= 0 && front.on == true)
            {
                // The cooldown must be 0 or lower here, so close swings can come back sooner than
                // the ranged picks, which need -0.5.
                int randomnum = Random.Range(0, 4);
                if (randomnum == 0)
                    ani.Play("goblin swing1");
                if (randomnum == 1)
                    ani.Play("goblin swing2");
                if (randomnum == 2)
                    ani.Play("goblin backgorugi zzi");
                if (randomnum == 3)
                    ani.Play("goblin zzi1");
            }
            else if (!ani.isPlaying && attackcool <= 0 && back.on == true)
            {
            }
        }

        if (Vector2.Distance(transform.position, player.transform.position) <= 5 && paze)
        {
            if (!ani.isPlaying)
            {
                // In phase 2 the idle turn is slower, 100 degrees per second, and the close table
                // swaps swing1 for swing3 and adds the short run swing.
                Lookat2d(100);
            }
            if (!ani.isPlaying && attackcool <= 0 && front.on == true)
            {
                int randomnum = Random.Range(0, 5);
                if (randomnum == 0)
                    ani.Play("goblin swing2");
                if (randomnum == 1)
                    ani.Play("goblin swing3");
                if (randomnum == 2)
                    ani.Play("goblin backgorugi zzi");
                if (randomnum == 3)
                    ani.Play("goblin zzi1");
                if (randomnum == 4)
                    ani.Play("goblin short run swing");
            }
            else if (!ani.isPlaying && attackcool <= 0 && back.on == true)
            {

            }
        }
    }
    /// <summary>
    /// Turns gradually toward the player. Atan2 gives the direction angle, and adding 90 makes the
    /// local down axis face the target. With the player straight to the right, the angle is 0 and
    /// the target z rotation is 90. RotateTowards moves at most speed × deltaTime degrees per
    /// frame, about 2.2 degrees at 130 and 60 frames per second.
    /// </summary>
    void Lookat2d(int speed)
    {
        //방향 벡터에 플레이어의 위치 - 트랜스폼의 위치
        Vector3 vectorToTarget = player.transform.position - transform.position;
        //방향 벡터를 정규화하여 단위 벡터로 만들어준다
        vectorToTarget.Normalize();

        //arc tangent함수로 라디안을 도로 만들어준다
        float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
        //도값을 실제 바라보는 각도로 바꿔준다
        float final = angle + 90;
        //각도 만큼 부드럽게 회전하게 한다
        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0, 0, final), speed * Time.deltaTime);

    }
    /// <summary>
    /// Sets the cooldown that Update counts down. A value of 1 allows close attacks after 1 second
    /// and ranged picks after 1.5 seconds.
    /// </summary>
    void attackcooltime(float cool)
    {
        attackcool = cool;
    }
    //백그라운드 함수
    //방향 고정
    void lookcan(int lspeed)
    {
        canlook = true;
        lookspeed = lspeed;
    }
    //방향 고정 false
    void lookcant()
    {
        canlook = false;
    }
    //무기 클래스에 damage값 할당
    void Canattack(int damage)
    {
        // The int cast truncates: with damagedd at 1.5 and damage 25, the product 37.5 becomes 37.
        weapen.damage = (int)(damagedd * damage);      
        weapen.canattack = true;
    }
    //무기 canattack false
    void Cantattack()
    {
        weapen.canattack = false;
    }
    //방향 고정 on and 무기 redattack off
    void lookcanredoff(int lspeed)
    {
        canlook = true;
        lookspeed = lspeed;
        weapen.redattack = false;
    }
    //방향 고정 off and 무기 redattack on
    void lookcantredon()
    {
        // Stops tracking the player and arms the weapon's redattack flag, keeping the current
        // facing for the strike.
        canlook = false;
        weapen.redattack = true;
    }
    //방향 고정 on and 무기 canattack off
    void lookcancantattack(int lspeed)
    {
        canlook = true;
        lookspeed = lspeed;
        weapen.canattack = false;
    }
    //방향 고정 off and 무기 canattack on
    void lookcantcanattack()
    {
        canlook = false;
        weapen.canattack = true;
    }
    //무기 레드어택 on
    void redon(int damage)
    {
        weapen.damage = (int)(damagedd * damage);
        weapen.redattack = true;
    }
    //무기 redattack off
    void redoff()
    {
        weapen.redattack = false;
    }
    /// <summary>
    /// Sets the rate shared with canlook, then rotates clockwise about z in Update. If lookleft is
    /// also on, the two rotations cancel out.
    /// </summary>
    void lookright(int lspeed)
    {
        lookspeed = lspeed;
        lookr = true;
    }
    void lookrightoff()
    {
        lookr = false;
    }
    void lookleft(int lspeed)
    {
        lookspeed = lspeed;
        lookl = true;
    }
    void lookleftoff()
    {
        lookl = false;
    }

    /// <summary>
    /// The speed is in units per second along the local down axis, scaled by deltaTime in Update.
    /// </summary>
    void attackmoveon(float speed)
    {
        attackmove = true;
        attackmovespeed = speed;
    }
    void attackmoveoff()
    {
        attackmove = false;
    }
    void camerashake(float time)
    {
        camera.shaketime = time;
    }
    void sound(string name)
    {
        // Looks up the named AudioSource under the child "sound". If either child is missing, Find
        // returns null and the chained call throws.
        transform.Find("sound").transform.Find(name).GetComponent<AudioSource>().Play();
    }
    void superarmeron()
    {
        superarmer = true;
    }
    void superarmeroff()
    {
        superarmer = false;
    }
    void winend()
    {
        // Reads the reward settings from the win menu under the canvas. Find also locates the menu
        // while it is still inactive.
        winner winscr = canvas.transform.Find("winmenu").GetComponent<winner>();


        // A time scale of 0 freezes deltaTime-driven motion while the win menu is shown.
        Time.timeScale = 0;

        // GetInt returns 0 for a key that was never saved, so the first win at any level above 0
        // counts as a new best.
        if (winscr.level > PlayerPrefs.GetInt(bossname))
        {
           
            PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + winscr.Gold);
            PlayerPrefs.SetInt(bossname, winscr.level);
            winscr.gameObject.transform.Find("Gold").GetComponent<Text>().text = winscr.Gold + "G + " + winscr.soul;
        }
        else if (winscr.level <= PlayerPrefs.GetInt(bossname))
        {
            // On a repeat clear, integer division cuts the gold to a third: 100 becomes 33.
            PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + winscr.Gold / 3);
            winscr.gameObject.transform.Find("Gold").GetComponent<Text>().text = winscr.Gold / 3 + "G + " + winscr.soul;
        }
        // winscr.soul acts as a PlayerPrefs key, and its count goes up by one on every win, new
        // best or not.
        PlayerPrefs.SetInt(winscr.soul, PlayerPrefs.GetInt(winscr.soul) + 1);
        if (winscr.swordorpotion1)
        {
            // Each of the two unlock slots sets a flag to 1, keyed by the sword or potion prefix,
            // depending on its bool.
            PlayerPrefs.SetInt("canmakesword" + winscr.unlock1, 1);
        }
        else
        {
            PlayerPrefs.SetInt("canmakepotion" + winscr.unlock1, 1);
        }
        if (winscr.swordorpotion2)
        {
            PlayerPrefs.SetInt("canmakesword" + winscr.unlock2, 1);
        }
        else
        {
            PlayerPrefs.SetInt("canmakepotion" + winscr.unlock2, 1);
        }
        // The menu is shown only after every PlayerPrefs value has been written.
        canvas.transform.Find("winmenu").gameObject.SetActive(true);
    }
    public void damage()
    {
        // The flinch stops all animation, then clears motion and both weapon flags, so an
        // interrupted attack neither keeps moving nor keeps hitting.
        if(!superarmer)
        {
            ani.Stop();
            ani.Play("goblin damage");
            attackmove = false;
            lookr = false;
            lookl = false;
            canlook = false;
            weapen.redattack = false;
            weapen.canattack = false;
        }
    }
}
