using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A basic melee monster. Its animation names are monstername plus a suffix, such as " start", "
/// attack", " damage" and " die".
/// </summary>
public class monster : MonoBehaviour {
    //플레이어 오브젝트의 위치
    public GameObject player;
    //플레이어 스크립트의 위치
    public player playerscr;
    //공격하는 몬스터 오브젝트의 animation
    public Animation ani;
    public string monstername;
    public float hp;
    public float damagedd = 1;
    // 공격중일때 true
    bool canattack = false;
    // 공격중 이동할때 true
    bool attackmove = false;
    public float damage = 0;
    float attackmovespeed = 0;
    AudioSource hit;
    public AudioSource damagesound;
    // Use this for initialization
    void Start () {
        //player를 변수에 할당.
        player = GameObject.Find("player");
        //player오브젝트의 스크립트 변수에 할당
        playerscr = player.GetComponent<player>();
        // The player's "blood cut" sound; while it plays, this monster cannot hurt the player.
        hit = player.gameObject.transform.Find("sound").transform.Find("blood cut").GetComponent<AudioSource>();
        ani.Play(monstername + " start");
    }
	
	// Update is called once per frame
	void Update () {
        //lookat중일때
        if (canlook)
        {
            Lookat2d(lookspeed);
        }
        //attackmove이동중일때
        if (attackmove)
        {
            transform.Translate(new Vector2(0, -1) * Time.deltaTime * attackmovespeed, Space.Self);
        }
        //플레이어와의 거리가 없을시 플레이어로 움직이고 첫 시작시 가까이있어서 멀어질수있으면 ani.시작하게 되야하니까
        if (!ani.isPlaying && Vector2.Distance(transform.position, player.transform.position) >= 2.5)
        {
            Lookat2d(130);
            transform.Translate(Vector3.down * 3.5f * Time.deltaTime);
        }
        //플레이어와의 거리가 가깝고 몹의 ani있을시
        if (!ani.isPlaying && Vector2.Distance(transform.position, player.transform.position) < 2.5)
        {
            ani.Play(monstername + " attack");
        }
	}
    // lookat
    public void Lookat2d(int speed)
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
    //플레이어 칼의 반경에 들어갈때
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Hits are ignored while the die animation plays.
        if (other.tag == "sword" && !ani.IsPlaying(monstername + " die"))
        {
            //sword 스크립트 변수에 부딪히는 오브젝트의 sword 변수 할당
            sword swordscr = other.GetComponent<sword>();
            if (swordscr.canattack)
            {
                hp = hp - swordscr.finaldamage;
                damagesound.Play();
                // The sword's canattack is cleared, so one swing damages this monster only once.
                swordscr.canattack = false;
                if(hp > 0)
                {
                    ani.Play(monstername + " damage");
                    attackmoveoff();
                    canattack = false;
                    canlook = false;
                }
                // hp at or below 0 plays the death animation. The object is removed only when
                // die() is called.
                if (hp <= 0)
                {
                    ani.Play(monstername + " die");
                    
                    attackmoveoff();
                    canattack = false;
                    canlook = false;
                }
            }
                        
        }
        // Child colliders of a weapon resolve the sword script on a parent.
        if (other.tag == "weapenchild" && !ani.IsPlaying(monstername + " die"))
        {
            //sword 스크립트 변수에 부딪히는 오브젝트의 sword 변수 할당
            sword swordscr = other.GetComponentInParent<sword>();
            if (swordscr.canattack)
            {
                hp = hp - swordscr.finaldamage;
                damagesound.Play();
                swordscr.canattack = false;
                if (hp > 0)
                {
                    ani.Play(monstername + " damage");
                    attackmoveoff();
                    canattack = false;
                    canlook = false;
                }
                if (hp <= 0)
                {
                    ani.Play(monstername + " die");
                    attackmoveoff();
                    canattack = false;
                    canlook = false;
                }
            }
        }

        // The player is hurt only during an attack window, when muzuk is false, when neither
        // damage animation is playing and when the hit sound is not playing.
        if (canattack && other.tag == "player" && !playerscr.muzuk && !playerscr.playerani.IsPlaying("damage1") && !playerscr.playerani.IsPlaying("damage2") && !hit.isPlaying)
        {
            playerscr.hp = playerscr.hp - damage;
            playerscr.damage();
            // Cleared so each attack window deals damage at most once.
            canattack = false;
        }
    }
    //백그라운드 함수들
    //attackmove on off
    public void attackmoveon(float speed)
    {
        attackmove = true;
        attackmovespeed = speed;
    }
    public void attackmoveoff()
    {
        attackmove = false;
    }
    //방향 고정 on off
    bool canlook;
    int lookspeed;
    public void lookcan(int lspeed)
    {
        canlook = true;
        lookspeed = lspeed;
    }
    public void lookcant()
    {
        canlook = false;
    }
    //canatack on off
    public void Canattack(int Damage)
    {
        // Stored as a float: Damage 10 with damagedd 1.5 gives 15.
        damage = Damage * damagedd;
        canattack = true;
    }
    public void Cantattack()
    {
        canattack = false;
    }
    private void die()
    {
        Destroy(this.gameObject);
        
    }
}
