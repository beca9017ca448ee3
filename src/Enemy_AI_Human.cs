/*
 * Drives a NavMeshAgent soldier through a happy/aggressive state machine every frame. Update
 * chooses a status and a target point, and Move_Towards_Target then hands that target and the
 * current speed to the agent, or halts it. In aggressive mode the soldier cycles chasing →
 * attacking → fake_chasing → fake_attacking → chasing. The timed callbacks fake_Target and
 * chase_target_Again make those switches, while stop_Update freezes the aggressive branch until
 * start_Update runs a second later. Random points come from get_validPOS, and a caller must clear
 * the shared have_Path flag to get a fresh one. ApplyDamage can alert the soldier, and it kills it
 * at zero health through emeyDied, which sets the death status that show_Muzzle, call_Reloading
 * and fire_again check before acting.
 */
using UnityEngine;
using UnityEngine.AI;


public class Enemy_AI_Human : MonoBehaviour
{
    //--------- Declaring Variables -----------//
    public GameObject eye_sight_ray_point;

    /// <summary>
    /// player_damage_Dist gates can_damage in player_in_range, petroling_area is the sampling
    /// radius given to get_validPOS, and firing_dist is how close current_Target must be before
    /// Update starts an attack or a fake attack.
    /// </summary>
    public float enemy_alert_Dist, player_damage_Dist, petroling_area, firing_dist;

    /// <summary>
    /// ApplyDamage calls alert_Enemy once health falls below this value.
    /// </summary>
    public float anger_Threshold;
    /// <summary>
    /// set_BasicParams overwrites this with 100 at start, whatever the inspector holds.
    /// </summary>
    public float health;

    [HideInInspector]

    public float damgae_per_Bullet;

    public float damgae_per_hit;
    /// <summary>
    /// Seconds the soldier idles at each patrol point; Update counts stop_count down from this
    /// value.
    /// </summary>
    public float default_stop_count = 4f;

    /// <summary>
    /// Move_Towards_Target copies whichever of these is currently in speed into the agent.
    /// </summary>
    public float basic_speed, player_chase_speed, fake_chase_speed;

    [HideInInspector]
    public bool can_Move = true;

    private float speed;

    private Animator ref_anim;
    private CharacterController controller;

    /// <summary>
    /// The destination handed to the agent each frame, and the point Update measures distances
    /// against.
    /// </summary>
    private Vector3 current_Target;

    /// <summary>
    /// death is checked by the timed callbacks and by emeyDied so that they stop acting after
    /// death.
    /// </summary>
    public enemyStatus ref_enemyStatus;
    /// <summary>
    /// With none, Update runs neither mode branch and only moves and checks range; alert_Enemy or
    /// the scene's EnemyAggresiveMode flag switches it to aggressive.
    /// </summary>
    public enemyMode ref_enemyMode = enemyMode.none;
    public enemyType ref_enemyType;

    [HideInInspector]
    public Transform[] ref_Petroling_POS, ref_Hiding_POS, ref_Fake_Targets_POS;

    private float stop_count;

    /// <summary>
    /// Lets alert_Enemy switch the mode and play the alert voice only once.
    /// </summary>
    private bool is_Alert;

    /// <summary>
    /// ref_valid_POS is the last point get_validPOS accepted, and it is returned again while
    /// have_Path stays true.
    /// </summary>
    private Vector3 ref_valid_POS, s;

   


    private NavMeshAgent ref_agent;

    private NavMeshPath path;

    /// <summary>
    /// Spawn position captured in Start; patrol points, and some retreat points, are sampled around
    /// it.
    /// </summary>
    public Vector3 ref_gameObj_origin;


    private int pet_Index = 1, hid_Index = 1, fak_Index = 1;


    /// <summary>
    /// While is_Shooting is true, Update turns the soldier to the player and show_Muzzle plays
    /// shots. can_damage is refreshed each frame by player_in_range and decides whether those shots
    /// can hurt the player.
    /// </summary>
    private bool is_Shooting, can_damage;

    public GameObject ref_muzzle;

    /// <summary>
    /// next_pt holds a pre-picked retreat point; fake_Target moves it into current_pt as the
    /// fake-chase target.
    /// </summary>
    private Vector3 next_pt, current_pt;

    /// <summary>
    /// Index 0 is played for each shot in show_Muzzle, and index 1 on reload in call_Reloading.
    /// </summary>
    public AudioClip[] ref_audios;

    /// <summary>
    /// Roof-type soldiers chase and measure against this transform instead of the scene's
    /// player_fake_pos.
    /// </summary>
    public Transform ref_pos;

    private bool focus_companion_solider = true;

    private Vector3 ray_direction;

    /// <summary>
    /// The hashes are computed once, so the Play calls below pass ints rather than state names.
    /// </summary>
    private static readonly int WalkCarryRifle1 =
        Animator.StringToHash("WalkCarryRifle1");

    private static readonly int RunCarryRifle =
        Animator.StringToHash("RunCarryRifle");

    private static readonly int ShotRifle1 =
        Animator.StringToHash("ShotRifle1");

    private static readonly int CrouchShot_0 =
        Animator.StringToHash("CrouchShot 0");

    private static readonly int ReloadAssaultRifle =
        Animator.StringToHash("ReloadAssaultRifle");

    private static readonly int Idle1 =
        Animator.StringToHash("Idle1");

    private static readonly int Death1 =
        Animator.StringToHash("Death1");

    private static readonly int Death2 =
        Animator.StringToHash("Death2");

    /// <summary>
    /// happy patrols around the spawn point; aggressive chases and shoots.
    /// </summary>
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

    /// <summary>
    /// roof soldiers target ref_pos; grounded ones target the scene's player_fake_pos.
    /// </summary>
    public enum enemyType
    {
        grounded,
        roof
    }

    /*AI Implementation*/
    private AI AIComponent;

    // Start is called before the first frame update
    void Start()
    {
        // AIComponent is needed in emeyDied to unregister from its NPC registry and stop its
        // coroutines.
        AIComponent = transform.GetComponent<AI>();
        ref_gameObj_origin = this.gameObject.transform.position;

        next_pt = new Vector3(1f, 1, 1f);
        set_BasicParams();
    }


    private bool stop_Update;

    /// <summary>
    /// Caches the agent and animator and resets runtime values; Update depends on ref_agent and
    /// ref_anim set here.
    /// </summary>
    private void set_BasicParams()
    {
        ref_agent = GetComponent<NavMeshAgent>();
        path = new NavMeshPath();
        ref_anim = GetComponent<Animator>();
        speed = basic_speed;
        health = 100;
        stop_count = default_stop_count;
        ref_anim = GetComponent<Animator>();
        ref_anim.Play(WalkCarryRifle1);
        ref_agent.autoRepath = true;
    }


    /// <summary>
    /// Marks the whole scene aggressive on every call, and every instance's Update reads that flag,
    /// but it switches this soldier's own mode and plays the alert voice only on the first call.
    /// </summary>
    public void alert_Enemy()
    {
        if (Game_Controller.Instance.ref_Scene_Controller != null)
        {
            Game_Controller.Instance.ref_Scene_Controller.EnemyAggresiveMode = true;

        }

        if (is_Alert)
        {
            return;

        }
        ref_enemyMode = enemyMode.aggressive;
        is_Alert = true;

        if (Game_Controller.Instance.ref_soundController != null)
        {
            Game_Controller.Instance.ref_soundController.play_alert_Voices();

        }

        // Clearing have_Path makes get_validPOS sample a new point instead of returning the stored
        // one.
        if (have_Path)
        {

            have_Path = false;

        }

        next_pt = get_validPOS(ref_gameObj_origin, petroling_area);
    }


    /// <summary>
    /// Repeats every 0.7 s from the attacking branch. Each call plays a shot and, if the player is
    /// within damage range, hits on an even roll: Random.Range(0, 10) yields 0–9, and 0, 2, 4, 6
    /// and 8 pass, so 5 in 10.
    /// </summary>
    void show_Muzzle()
    {
        if (ref_enemyStatus.Equals(enemyStatus.death))
        {
            return;
        }


        int propablity = Random.Range(0, 10);

        if (is_Shooting)
        {
            GetComponent<AudioSource>().PlayOneShot(ref_audios[0]);
            ref_muzzle.SetActive(true);

            if (can_damage && propablity % 2 == 0)
            {
                focus_companion_solider = false;
                
                // Levels 11 and below deal 2 damage per hit; level 12 and above deal 9.
                if (Game_Controller.Instance.selected_Level > 4 && Game_Controller.Instance.selected_Level < 12)
                {
                    Game_Controller.Instance.ref_UIController.ref_FPSPlayer_component.ApplyDamage(2f, null,false);
                }
                else if(Game_Controller.Instance.selected_Level >= 12)
                {
                    Game_Controller.Instance.ref_UIController.ref_FPSPlayer_component.ApplyDamage(9f, null, false);
                }
                else
                {
                    Game_Controller.Instance.ref_UIController.ref_FPSPlayer_component.ApplyDamage(2f, null, false);
                }


            }

        }


    }

    /// <summary>
    /// Runs 1 s after fake_Target or chase_target_Again and unfreezes Update's aggressive branch.
    /// </summary>
    private void start_Update()
    {
        stop_forcefully();
        stop_Update = false;
    }

    /// <summary>
    /// Invoked 2–4 s after an attack begins. Setting is_Shooting false silences the still-repeating
    /// show_Muzzle. If the soldier is still attacking, it runs to next_pt at fake_chase_speed.
    /// </summary>
    void fake_Target()
    {
        stop_forcefully();
        is_Shooting = false;
        if (ref_enemyStatus.Equals(enemyStatus.attacking))
        {
            current_pt = next_pt;


            set_Enemy_Target(current_pt);

            next_pt = get_validPOS(ref_gameObj_origin, petroling_area);


            ref_anim.Play(RunCarryRifle);
            can_Move = true;
            ref_enemyStatus = enemyStatus.fake_chasing;
            speed = fake_chase_speed;
        }


        Invoke("start_Update", 1f);
    }



    /// <summary>
    /// Recomputed every frame so can_damage follows the player: with player_damage_Dist 20 and the
    /// player 15 units away, the result is true.
    /// </summary>
    private void player_in_range() // setting damage allow range
    {
        if (ref_enemyType.Equals(enemyType.roof)) // that is for roof seeing enemy
        {
            if (Vector3.Distance(ref_pos.position, transform.position) < player_damage_Dist)
            {
                can_damage = true;
            }
            else
            {
                can_damage = false;
            }
        }
        else // that is for ground enemy to see
        {
            if (Vector3.Distance(Game_Controller.Instance.ref_Scene_Controller.player_fake_pos.position, transform.position) < player_damage_Dist)
            {
                can_damage = true;
            }
            else
            {
                can_damage = false;
            }
        }
    }

    void lock_Player()
    {
        // LookAt turns the whole transform, so it also tilts if the look point is above or below
        // the soldier.
        transform.LookAt(Game_Controller.Instance.ref_Scene_Controller.get_Player_LookAT());


    }


    /// <summary>
    /// Invoked 6 or 7 s after a fake attack begins. It cancels the repeating show_Muzzle and sends
    /// the soldier back to chase the player at player_chase_speed.
    /// </summary>
    void chase_target_Again()
    {
        stop_forcefully();

        CancelInvoke("show_Muzzle");
        is_Shooting = false;
        if (ref_enemyStatus.Equals(enemyStatus.fake_attacking))
        {
            can_Move = true;
            current_pt = next_pt;
            next_pt = get_validPOS(ref_gameObj_origin, petroling_area);
            ref_anim.Play(RunCarryRifle);

            
            speed = player_chase_speed;
            ref_enemyStatus = enemyStatus.chasing;

            if (ref_enemyType.Equals(enemyType.roof))
            {
                set_Enemy_Target(ref_pos.transform.position);
            }
            else
            {


                set_Enemy_Target(Game_Controller.Instance.ref_Scene_Controller.player_fake_pos.position);

            }
        }
        Invoke("start_Update", 1f);

    }



    void FixedUpdate()
    {
    }
    // Update is called once per frame
    void Update()
    {
        // The scene-wide flag is applied every frame, so once any instance is alerted, every
        // instance turns aggressive.
        if (Game_Controller.Instance.ref_Scene_Controller.EnemyAggresiveMode)
        {
            ref_enemyMode = enemyMode.aggressive;

        }

            // Range and movement run before the mode logic, so this frame's movement uses the
            // target chosen on the previous frame.
            player_in_range();
        Move_Towards_Target();

        if (is_Shooting)
        {
            lock_Player();

        }
        if (ref_enemyMode.Equals(enemyMode.happy))
        {
            if (ref_enemyStatus.Equals(enemyStatus.idle))
            {
                ref_enemyStatus = enemyStatus.petroling;
                ref_anim.Play(WalkCarryRifle1);
                set_Enemy_Target(get_validPOS(ref_gameObj_origin, petroling_area));

            }
            // Within 1 unit of the patrol point the soldier idles. stop_count drops by frame time,
            // so the default of 4 gives about 4 s before a new random point is picked.
            if (Vector3.Distance(current_Target, transform.position) < 1f && ref_enemyStatus.Equals(enemyStatus.petroling))
            {
                can_Move = false;
                stop_count -= Time.deltaTime;
                ref_anim.Play(Idle1);
                if (stop_count <= 0)
                {
                    stop_count = default_stop_count;
                    can_Move = true;
                    ref_enemyStatus = enemyStatus.petroling;
                    ref_anim.Play(WalkCarryRifle1);
                    if (have_Path)
                    {
                        have_Path = false;
                    }

                    set_Enemy_Target(get_validPOS(ref_gameObj_origin, petroling_area));

                    return;
                }
            }


        }

        else if(ref_enemyMode.Equals(enemyMode.aggressive))
        {
            // stop_Update is set when an attack or a fake attack begins and cleared by
            // start_Update; movement above still runs meanwhile.
            if(stop_Update)
            {
         
                return;
            }

            // On the first aggressive frame, start the chase and pre-pick a retreat point near the
            // player.
            if (ref_enemyStatus.Equals(enemyStatus.petroling) || ref_enemyStatus.Equals(enemyStatus.idle))
            {
                can_Move = true;
                speed = player_chase_speed;

                ref_anim.Play(RunCarryRifle);
                ref_enemyStatus = enemyStatus.chasing;
                if (ref_enemyType.Equals(enemyType.roof))
                {
                    set_Enemy_Target(ref_pos.transform.position);
                }
                else
                {
                    set_Enemy_Target(Game_Controller.Instance.ref_Scene_Controller.player_fake_pos.position);
                    
                }
                if (have_Path)
                {
                    have_Path = false;
                }

                if (ref_enemyType.Equals(enemyType.roof))
                {
                    next_pt = get_validPOS(ref_pos.transform.position, petroling_area);

                }
                else
                {
                    next_pt = get_validPOS(Game_Controller.Instance.ref_Scene_Controller.player_fake_pos.position, petroling_area);

                }

            }

            // While chasing, current_Target tracks the player, so this measures distance to the
            // player; while fake chasing, it measures distance to the retreat point.
            if (Vector3.Distance(current_Target, transform.position) < firing_dist) // when I am in stopping range
            {
                    if (ref_enemyStatus.Equals(enemyStatus.chasing))
                    {
                    stop_Update = true;
                    
                    can_Move = false;
                        ref_enemyStatus = enemyStatus.attacking;
                        
                        if(Game_Controller.Instance.ref_soundController != null)
                        {
                            Game_Controller.Instance.ref_soundController.cage_HITSound();
                        }


                        ref_anim.Play(ShotRifle1);

                    if (have_Path)
                    {
                        have_Path = false;

                    }

                    // This point near the soldier becomes the fake-chase destination when
                    // fake_Target runs.
                    next_pt = get_validPOS(transform.position, petroling_area);

                    is_Shooting = true;
                        // Fires at once and then every 0.7 s; only chase_target_Again cancels it.
                        InvokeRepeating("show_Muzzle", 0, 0.7f);

                        Invoke("fake_Target", Random.Range(2f, 4f)); // this is time for enemy to firing at player

                    }

                    else if(ref_enemyStatus.Equals(enemyStatus.fake_chasing))
                    {
                    stop_Update = true;
                    
                    print("I am Fake Firing");
                        can_Move = false;
                        lock_Player();
                        ref_anim.Play(CrouchShot_0);
                        is_Shooting = true;


                        ref_enemyStatus = enemyStatus.fake_attacking;
                        // The reload starts at 2 s and fire_again resumes shooting 1.5 s later.
                        // The real chase returns after 6 or 7 s, because integer Random.Range
                        // excludes 8.
                        Invoke("call_Reloading", 2f);
                        Invoke("chase_target_Again", Random.Range(6, 8)); // this is after how much time enemy real attacking
                    }

                    
            }

            // While chasing, the target is refreshed every frame to follow the player.
            if(ref_enemyStatus.Equals(enemyStatus.chasing))
            {
                if (ref_enemyType.Equals(enemyType.roof))
                {
                    set_Enemy_Target(ref_pos.transform.position);
                }
                else
                {

                    set_Enemy_Target(Game_Controller.Instance.ref_Scene_Controller.player_fake_pos.position);

                }
            }
        }


    }


    void set_Enemy_Target(Vector3 ref_target)
    {
        current_Target = ref_target;


    }


    /// <summary>
    /// Stops shooting for the reload animation; fire_again turns it back on 1.5 s later unless the
    /// soldier is dead.
    /// </summary>
    void call_Reloading()
    {
        if (ref_enemyStatus.Equals(enemyStatus.death))
        {
            return;
        }
        is_Shooting = false;
        GetComponent<AudioSource>().PlayOneShot(ref_audios[1]);
        ref_anim.Play(ReloadAssaultRifle);
        Invoke("fire_again", 1.5f);
    }

    void fire_again()
    {
        if (ref_enemyStatus.Equals(enemyStatus.death))
        {
            return;
        }
        is_Shooting = true;
        ref_anim.Play(ShotRifle1);

    }



    /// <summary>
    /// Halts the agent only when the status is death; for any other status it has no effect.
    /// </summary>
    void stop_forcefully()
    {
        if (ref_enemyStatus.Equals(enemyStatus.death))
        {
            if(ref_agent != null)
            {
                ref_agent.acceleration = 40;
                ref_agent.speed = 0;
                ref_agent.isStopped = true;
                can_Move = false;
            }
          


            return;
        }
    }

    /// <summary>
    /// Applies can_Move to the agent each frame: acceleration 20 and the current speed while
    /// moving, acceleration 40 and speed 0 while stopped.
    /// </summary>
    void Move_Towards_Target()
    {

        stop_forcefully();
        if (can_Move)
        {
            if (ref_agent != null)
            {
                ref_agent.acceleration = 20;

                ref_agent.speed = speed;
                ref_agent.isStopped = false;
                ref_agent.SetDestination(current_Target);
            }
        }
        else
        {
            if (ref_agent != null)
            {
                ref_agent.acceleration = 40;
                ref_agent.speed = 0;
                ref_agent.isStopped = true;
                can_Move = false;
            }
        }

    }

    public void generate_blood(Transform ref_hitPT)
    {





    }




    /// <summary>
    /// Damage after death still lowers health, but emeyDied returns early on a second call.
    /// Example: with anger_Threshold 60, two hits of 25 leave 50, which alerts the soldier.
    /// </summary>
    public void ApplyDamage(float Damage) //enemy damage applying
    {
        print("mira damage is " + Damage);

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

    /// <summary>
    /// Shared between get_validPOS and its callers: true makes get_validPOS return ref_valid_POS
    /// unchanged, so callers set it false to get a new point.
    /// </summary>
    private bool have_Path = false;
    /// <summary>
    /// Unregisters from the AI system, plays the death voice and tells the scene controller.
    /// Setting can_Move false halts the agent from the next Move_Towards_Target.
    /// </summary>
    void emeyDied()
    {
        if (ref_enemyStatus.Equals(enemyStatus.death))
        {
            return;
        }
        
        AIComponent.NPCRegistryComponent.UnregisterNPC(AIComponent);
        AIComponent.StopAllCoroutines();
        stop_forcefully();
        is_Shooting = false;
        can_Move = false;
        if (Game_Controller.Instance.ref_soundController != null)
        {
            Game_Controller.Instance.ref_soundController.playDeathVoice();

        }


        Game_Controller.Instance.ref_Scene_Controller.enemie_Died();

        int propablity = Random.Range(0, 10);
        // An even roll from 0–9 plays Death1 and an odd roll plays Death2, each 5 in 10.
        if (propablity % 2 == 0)
        {
            ref_anim.Play(Death1);
        }
        else
        {
            ref_anim.Play(Death2);
        }

        gameObject.tag = "Untagged";

        ref_enemyStatus = enemyStatus.death;
        // The object is removed after 3 s, leaving the death animation time to play.
        Destroy(gameObject, 3f);


    }

    /// <summary>
    /// Picks random points within range of ref_origin until one snaps to the NavMesh within 1 unit
    /// and has a complete path from the agent. After 1000 tries with no such point it gives up and
    /// returns the last valid point.
    /// </summary>
    private Vector3 get_validPOS(Vector3 ref_origin, float range)
    {
       
        NavMeshHit hit;
        int tries = 0;

        // The loop runs only while have_Path is false. A complete path sets the flag and ends it,
        // and later calls skip sampling entirely.
        while (!have_Path && tries++ < 1000)
        {
            

            // The sample can land above or below the origin; with petroling_area 10, a point up to
            // 10 units away is kept only if NavMesh lies within 1 unit of it.
            Vector3 randomDirection = Random.insideUnitSphere * range;
            randomDirection += ref_origin;
            if (NavMesh.SamplePosition(randomDirection, out hit, 1.0f, NavMesh.AllAreas))
            {
                if (ref_agent.CalculatePath(hit.position, path))
                {
                    switch (path.status)
                    {
                        case NavMeshPathStatus.PathComplete://0
                            ref_valid_POS = hit.position;
                            have_Path = true;

                            break;

                        // Partial and invalid paths leave have_Path false, so the loop tries
                        // another point.
                        case NavMeshPathStatus.PathPartial://1
                            Debug.Log("Partial");
                            break;

                        case NavMeshPathStatus.PathInvalid://2
                            Debug.Log("Invalid");
                            break;

                    }
                }
            }
        }
        return ref_valid_POS;
    }
}
