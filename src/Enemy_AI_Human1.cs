/*
 * Drives a simpler NavMeshAgent soldier that turns aggressive once the player's hit point comes
 * within ref_Alert_Range. It then loops chasing → attacking → fake_chasing → fake_attacking →
 * chasing through fixed 4 s Invoke delays. Update decides the status and current_Target, and
 * Move_Towards_Target at its end applies them to the agent in the same frame. Random points come
 * from RandomPoint via get_calculated_Pt, which falls back to the soldier's own position when no
 * complete path is found. ApplyDamage and emeyDied end the loop with the death status.
 */
using UnityEngine;
using UnityEngine.AI;



public class Enemy_AI_Human1 : MonoBehaviour
{
    //--------- Declaring Variables -----------//

    public float anger_Threshold;
    public float health;

    [HideInInspector]

    public float damgae_per_Bullet;

    public float damgae_per_hit;

    /// <summary>
    /// Radius around the soldier used by RandomPoint for patrol and retreat points.
    /// </summary>
    public float range = 30f;
    /// <summary>
    /// Update starts an attack or a fake attack once current_Target is closer than this.
    /// </summary>
    public float attacking_Dist;
    public float basic_speed, player_chase_speed, fake_chase_speed;

    [HideInInspector]
    public bool can_Move = true;

    private float speed;

    private Animator ref_anim;
    private CharacterController controller;

    private Vector3 current_Target;

    public enemyStatus ref_enemyStatus;
    public enemyMode ref_enemyMode = enemyMode.none;

    [HideInInspector]
    public Transform[] ref_Petroling_POS, ref_Hiding_POS, ref_Fake_Targets_POS;

    private float stop_count;
    public float default_stop_count = 4f;

    /// <summary>
    /// Indices start at 1 and wrap back to 1, so the get_*POS methods never return element 0 of
    /// their arrays.
    /// </summary>
    private int pet_Index = 1, hid_Index = 1, fak_Index = 1;

    private bool is_Alert;

    private Vector3 ref_valid_POS , s;

    public enum enemyMode
    {
        none,
        happy,
        aggressive

    }

    public enum enemyStatus
    {
        none,
        idle,
        petroling,
        chasing,
        attacking,
        fake_chasing,
        fake_attacking,
        hiding,
        death
    }


    private NavMeshAgent ref_agent;

    private NavMeshPath path;

    /// <summary>
    /// The soldier itself, so patrol and retreat points are picked around where it stands, not
    /// around its spawn point.
    /// </summary>
    private GameObject ref_soldier;

    
    /// <summary>
    /// Checked every frame; a player hit point within this distance alerts the soldier.
    /// </summary>
    public float ref_Alert_Range;

    // Start is called before the first frame update
    void Start()
    {

        ref_soldier = this.gameObject;

        set_BasicParams();

    }


    /// <summary>
    /// Returns the point RandomPoint stored in ref_valid_POS. If none is found, it returns the
    /// soldier's own position, which keeps it in place.
    /// </summary>
    Vector3 get_calculated_Pt(GameObject ref_Center_PT)
    {

        if (RandomPoint(ref_Center_PT.transform.position, range, out Vector3 point))
        {
            return ref_valid_POS;
        }

        return ref_soldier.transform.position;


    }


    void set_BasicParams()
    {
        ref_agent = GetComponent<NavMeshAgent>();
        path = new NavMeshPath();
        ref_anim = GetComponent<Animator>();
        speed = basic_speed;
        // Health is reset to 100 here, whatever the inspector holds.
        health = 100;
        stop_count = default_stop_count;
        ref_anim = GetComponent<Animator>();
        ref_anim.Play("WalkCarryRifle1");

        controller = GetComponent<CharacterController>();


    }


    /// <summary>
    /// Round-robin over the array: with 4 entries it returns 1, 2, 3, 1 and so on. The array needs
    /// at least 2 entries, because index 1 is read first.
    /// </summary>
    Transform get_FakePOS()
    {

        Transform ref_POS = ref_Fake_Targets_POS[fak_Index];
        fak_Index++;

        if (fak_Index >= ref_Fake_Targets_POS.Length)
        {
            fak_Index = 1;
        }

        return ref_POS;
    }


    Transform get_PetrolingPOS()
    {

        Transform ref_POS = ref_Petroling_POS[pet_Index];
        pet_Index++;

        if (pet_Index >= ref_Petroling_POS.Length)
        {
            pet_Index = 1;
        }

        return ref_POS;

    }


    Transform get_HidingPOS()
    {
        Transform ref_POS = ref_Hiding_POS[hid_Index];
        hid_Index++;

        if (hid_Index >= ref_Hiding_POS.Length)
        {
            hid_Index = 1;
        }

        return ref_POS;

    }

    /// <summary>
    /// Only switches the mode; the aggressive branch later in the same Update then starts the
    /// chase.
    /// </summary>
    public void alert_Enemy()
    {
        if (is_Alert)
        {
            return;

        }

        ref_enemyMode = enemyMode.aggressive;
        is_Alert = true;


    }

    /// <summary>
    /// Invoked 4 s after an attack begins. If the soldier is still attacking, it retreats to a
    /// random point near itself at fake_chase_speed.
    /// </summary>
    void fake_Target()
    {
        if (ref_enemyStatus.Equals(enemyStatus.attacking))
        {
            ref_anim.Play("RunCarryRifle");
            can_Move = true;
            ref_enemyStatus = enemyStatus.fake_chasing;
            set_Enemy_Target(get_calculated_Pt(ref_soldier));
            speed = fake_chase_speed;

        }
    }




    /// <summary>
    /// Invoked 4 s after a fake attack begins; resumes the real chase aimed at the player's hit
    /// point.
    /// </summary>
    void chase_target_Again()
    {
        if (ref_enemyStatus.Equals(enemyStatus.fake_attacking))
        {


            can_Move = true;
            ref_anim.Play("RunCarryRifle");
            speed = player_chase_speed;
            ref_enemyStatus = enemyStatus.chasing;

            set_Enemy_Target(Game_Controller.Instance.ref_Scene_Controller.get_Player_hit_PT().position);
        }


    }


    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(Game_Controller.Instance.ref_Scene_Controller.get_Player_hit_PT().position, transform.position) < ref_Alert_Range)
        {
            alert_Enemy();

        }


        if (ref_enemyMode.Equals(enemyMode.happy))
        {
            if (ref_enemyStatus.Equals(enemyStatus.idle))
            {
                ref_enemyStatus = enemyStatus.petroling;
                ref_anim.Play("WalkCarryRifle1");
                set_Enemy_Target(get_calculated_Pt(ref_soldier));

            }
            // Within 1 unit of the patrol point the soldier idles, and stop_count of 4 gives about
            // 4 s before the next point.
            if (Vector3.Distance(current_Target, transform.position) < 1f && ref_enemyStatus.Equals(enemyStatus.petroling))
            {
                can_Move = false;
                stop_count -= Time.deltaTime;
                ref_anim.Play("Idle1");
                if (stop_count <= 0)
                {
                    stop_count = default_stop_count;
                    can_Move = true;
                    ref_enemyStatus = enemyStatus.petroling;
                    ref_anim.Play("WalkCarryRifle1");

                    set_Enemy_Target(get_calculated_Pt(ref_soldier));

                    return;
                }
            }


        }

        else if(ref_enemyMode.Equals(enemyMode.aggressive))
        {

            


            if (ref_enemyStatus.Equals(enemyStatus.petroling) || ref_enemyStatus.Equals(enemyStatus.idle))
            {
                can_Move = true;
                speed = player_chase_speed;
                ref_anim.Play("RunCarryRifle");
                ref_enemyStatus = enemyStatus.chasing;
                set_Enemy_Target(Game_Controller.Instance.ref_Scene_Controller.get_Player_hit_PT().position);
            }

            if (Vector3.Distance(current_Target, transform.position) < attacking_Dist)
            {
                if (ref_enemyStatus.Equals(enemyStatus.chasing))
                {
                    // Drops the chase path right away, as well as stopping the agent through
                    // can_Move.
                    ref_agent.ResetPath();
                    can_Move = false;
                    ref_enemyStatus = enemyStatus.attacking;

                    if(Game_Controller.Instance.ref_soundController != null)
                    {
                        Game_Controller.Instance.ref_soundController.cage_HITSound();
                    }


                    ref_anim.Play("ShotRifle1");

                    Debug.Log("hellos");
                    Invoke("fake_Target", 4f);
                }
                else if (ref_enemyStatus.Equals(enemyStatus.fake_chasing))
                {
                    can_Move = false;
                    ref_anim.Play("ShotRifle1");
                    ref_enemyStatus = enemyStatus.fake_attacking;
                    Invoke("chase_target_Again", 4f);
                }
            }

            // While chasing, the target follows the player's hit point every frame.
            if(ref_enemyStatus.Equals(enemyStatus.chasing))
            {

                set_Enemy_Target(Game_Controller.Instance.ref_Scene_Controller.get_Player_hit_PT().position);
            }
        }



        // Runs last, so this frame's status and target reach the agent immediately.
        Move_Towards_Target();

    }


    void set_Enemy_Target(Vector3 ref_target)
    {
        current_Target = ref_target;
       

    }

    void Move_Towards_Target()
    {
        // Moving uses acceleration 40 and the current speed; stopped uses acceleration 90 and
        // speed 0.
        if (can_Move)
        {
            ref_agent.acceleration = 40;
            ref_agent.speed = speed;
            ref_agent.isStopped = false;
            ref_agent.SetDestination(current_Target);
        }
        else
        {
            ref_agent.acceleration = 90;
            ref_agent.speed = 0;
            ref_agent.isStopped = true;
            can_Move = false;
        }

    }


    public void ApplyDamage(int Damage) //enemy damage applying
    {

        // The death guard keeps late hits from re-running alert or death logic. Example: with
        // anger_Threshold 50, hits of 30 and 30 leave 40 and alert the soldier.
        if(ref_enemyStatus.Equals(enemyStatus.death)) // deactivate the enemy any damage if already in death status
        {
            return;
        }


        print("mira damage is "+ Damage);

        health -= Damage; //Name of the NPC's health variable may be different


        if (health < anger_Threshold && !is_Alert)
        {
            alert_Enemy();

        }

        if (health <= 0) //kill if health is zero or less.
        {
            emeyDied(); //funtion to kill the character
        }
    }

    private int counter_enemy;
    /// <summary>
    /// Sets death first, so ApplyDamage and repeat calls return early. It notifies the scene and
    /// removes the object after 5 s.
    /// </summary>
    void emeyDied()
    {
        if(ref_enemyStatus.Equals(enemyStatus.death))
        {
            return;
        }

        can_Move = false;
        ref_enemyStatus = enemyStatus.death;
        ref_anim.Play("death");
        Game_Controller.Instance.ref_Scene_Controller.enemie_Died();
        counter_enemy++;
        Destroy(gameObject, 5f);


    }

    
    /// <summary>
    /// Base number of sampling tries. Failed path checks raise this public field up to 40 and the
    /// increase is kept, so the limit grows across calls.
    /// </summary>
    public int hit_for_path = 20;


    /// <summary>
    /// Each try samples within range of center and snaps within 2 units. The first snapped point
    /// whose agent path is complete wins, and it is also stored in ref_valid_POS.
    /// </summary>
    bool RandomPoint(Vector3 center, float range, out Vector3 result)
    {
        
        for (int i = 0; i < hit_for_path; i++)
        {
            Vector3 randomPoint = center + Random.insideUnitSphere * range;

            NavMeshHit ref_hit;
            if (NavMesh.SamplePosition(randomPoint, out ref_hit, 2f, NavMesh.AllAreas))
            {
                Debug.Log("iteration are" + hit_for_path);
                result = ref_hit.position;

                ref_valid_POS = result;

                if (ref_agent.CalculatePath(ref_valid_POS, path))
                {
                    switch (path.status)
                    {
                        case NavMeshPathStatus.PathComplete:
                            result = ref_hit.position;

                            ref_valid_POS = result;


                            Debug.Log("Mira Selected path is " + ref_agent.CalculatePath(ref_valid_POS, ref_agent.path));

                            return true;

                        case NavMeshPathStatus.PathPartial:
                            if (hit_for_path < 40)
                            {
                                hit_for_path++;
                            }
                            Debug.Log("Partial");
                            break;

                        case NavMeshPathStatus.PathInvalid:
                            if (hit_for_path < 40)
                            {
                                hit_for_path++;
                            }
                            Debug.Log("Invalid");
                            break;

                    }
                }

            }

        }


        // After every try fails, the result is Vector3.zero and callers fall back to their own
        // choice.
        result = Vector3.zero;
        return false;
    }



}
