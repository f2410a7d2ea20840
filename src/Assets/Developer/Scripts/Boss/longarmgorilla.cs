/*
 * Runs a long-armed gorilla boss with two weapons through the same per-frame loop as the goblin.
 * The loop counts down the cooldown, applies the turning and lunge flags, and handles a one-time
 * death and a one-time switch to phase 2 at half of maxhp. It then picks attacks by distance. This
 * Update has no hp-drop flinch check. Its charge attacks wait until the cooldown falls to -3, and
 * a player within reach but behind it gets a back swing.
 */
using UnityEngine;
using UnityEngine.UI;

//보스 몬스터 중 gorilla
public class longarmgorilla : doubleboss
{
    
    //start함수
    void Start()
    {
        base.Start();
        ani.Play("gorilla start"); //같은 오브젝트에서 ani를 가져와서 플레이
    }

    //Update() 함수
    void Update()
    {
        //공격 대기시간이 있다면 시간을 멈추게 한다.
        if (attackcool > -3f)
        {
            // The countdown stops once the value reaches -3 or lower. The charge check below waits
            // for exactly that point, so attackcooltime(1) delays a charge by at least 4 seconds.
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

        // Moves along the local down axis, which Lookat2d aims at the player.
        if (attackmove)
        {
            transform.Translate(new Vector2(0, -1) * Time.deltaTime * attackmovespeed, Space.Self);
        }
        //hp가 0보다 작거나 같다면 and 살아있다면
        if (hpscr.hp <= 0 && life)
        {
            // Clearing life makes the death sequence run only once.
            life = false;
            //ani.stop()함수로 모든 애니메이션을 멈추고
            ani.Stop();
            //die
            ani.Play("gorilla die");
            attackmove = false;
            lookr = false;
            lookl = false;
            canlook = false;
            // Both weapons are disarmed, so neither arm keeps dealing damage after death.
            rightweapen.redattack = false;
            rightweapen.canattack = false;
            leftweapen.redattack = false;
            leftweapen.canattack = false;
        }
        // This only starts once the current animation has ended. paze then blocks any repeat.
        if(!ani.isPlaying && !paze && hpscr.hp <= maxhp/2)
        {
            ani.Play("gorilla 2paze");
            paze = true;
        }

        // At 8 units or more the idle gorilla turns at 130 degrees per second and walks 3.5 units
        // per second toward the player.
        if (!ani.isPlaying && Vector2.Distance(transform.position, player.transform.position) >= 8 )
        {
            Lookat2d(130);
            transform.Translate(Vector3.down * 3.5f * Time.deltaTime);
            if (!ani.isPlaying && Vector2.Distance(transform.position, player.transform.position) >= 10)
            {
                // At 10 units or more, phase 1 always charges with "gorilla run1" once the
                // cooldown has fully run down.
                if (attackcool <= -3f && !paze)
                {
                    ani.Play("gorilla run1");
                }
                else if (attackcool <= -3f && paze)
                {
                    // In phase 2 the charge is either run1 or the hug charge, each with a 1 in 2
                    // chance.
                    int randomnum = Random.Range(0, 2);
                    if (randomnum == 0)
                        ani.Play("gorilla run1");
                    if (randomnum == 1)
                        ani.Play("gorilla run hug");
                }
            }
        }
       
        // Exactly 8 units satisfies both this check and the approach check. In that case the boss
        // takes one step and may then swing in the same frame.
        if (Vector2.Distance(transform.position, player.transform.position) <= 8 && !paze )
        {
            if (!ani.isPlaying)
            {
                Lookat2d(100);
            }
            if (!ani.isPlaying && attackcool <= 0 && front.on == true)
            {
                // Four front attacks, each with a 1 in 4 chance, once the cooldown is 0 or lower.
                int randomnum = Random.Range(0, 4);
                if (randomnum == 0)
                    ani.Play("gorilla swing1");
                if (randomnum == 1)
                    ani.Play("gorilla swing fast1");
                if (randomnum == 2)
                    ani.Play("gorilla hug1");
                if (randomnum == 3)
                    ani.Play("gorilla blow1");
            }
            else if (!ani.isPlaying && attackcool <= 0 && back.on == true)
            {
                // When front.on is false and back.on is true, the back swing always plays.
                ani.Play("gorilla backswing");
            }
        }

        if (Vector2.Distance(transform.position, player.transform.position) <= 8 && paze)
        {
            if (!ani.isPlaying)
            {
                Lookat2d(100);
            }
            if (!ani.isPlaying && attackcool <= 0 && front.on == true)
            {
                // The phase-2 front table has 8 distinct attacks, each with a 1 in 8 chance.
                int randomnum = Random.Range(0, 8);
                if (randomnum == 0)
                    ani.Play("gorilla swing1");
                if (randomnum == 1)
                    ani.Play("gorilla swing2");
                if (randomnum == 2)
                    ani.Play("gorilla swing zzi");
                if (randomnum == 3)
                    ani.Play("gorilla swing fast1");
                if (randomnum == 4)
                    ani.Play("gorilla swing fast2");
                if (randomnum == 5)
                    ani.Play("gorilla hug1");
                if (randomnum == 6)
                    ani.Play("gorilla hug blow");
                if (randomnum == 7)
                    ani.Play("gorilla blow1");

            }
            else if (!ani.isPlaying && attackcool <= 0 && back.on == true)
            {
                ani.Play("gorilla backswing");
            }
        }
    }
}
