/*
 * Runs one round of play around an object held at the origin. Timers spawn enemy, health and
 * powerup clones at random points in four edge areas, each fixed step moves every tagged clone
 * toward the origin, and collisions with this object play effects, track combos and update the
 * score. The PlayerPrefs int "kidss" picks one of two branches: at 1 the score is whole seconds
 * elapsed and only enemies and powerups spawn, while at 0 health spawns too and the score is the
 * stored "combo_score". PlayerPrefs also carry shared state: "paused" and "resume" set
 * Time.timeScale, and "health" mirrors bloodd.healthCounter. The public spell coroutines each run
 * a timed effect, set a taken flag that FixedUpdate, Update or the trigger handler read, and start
 * bar_anim for the loading bar.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Inspector fields hold the templates, sprites, particle systems and animators that the methods
/// switch on and off. The private fields hold the timers, counters and flags that tie the update
/// loops to the collision handler and the coroutines.
/// </summary>
public class eater_mainScript : MonoBehaviour
{
    /// <summary>
    /// Subtracted from the pointer angle in Touch_Aim and alcohol. Nothing in this class assigns
    /// it, so it keeps its default of 0 and the body turns straight toward the pointer.
    /// </summary>
    float baseAngle;
    /// <summary>
    /// freeze_spell sets this true on each held pass and false when it ends; alcohol and Start also
    /// set it false.
    /// </summary>
    public bool isButtonController;

    /// <summary>
    /// Spawn point left of the play area. setInsPos redraws it and the other three points on every
    /// call, though each spawn uses only one of them.
    /// </summary>
    Vector3 insPosLeft;
    /// <summary>
    /// insPosZero is set to the origin in Start and is the point FixedUpdate moves every clone and
    /// backdrop toward.
    /// </summary>
    Vector3
    insPosUp, insPosDown, insPosRight, insPosZero;

    /// <summary>
    /// Bounds of the left spawn area. The float Random.Range also takes a minimum above the
    /// maximum, so x lands between -10 and -4 and y between -8 and 8.
    /// </summary>
    float range_Left_xMin = -4f;
    float range_Left_xMax = -10f;
    float range_Left_yMin = -8f;
    float range_Left_yMax = 8f;

    /// <summary>
    /// Right spawn area: x from 4 to 10 and y from -8 to 8, mirroring the left one.
    /// </summary>
    float range_Right_xMin = 4f;
    float range_Right_xMax = 10f;
    float range_Right_yMin = -8f;
    float range_Right_yMax = 8f;

    /// <summary>
    /// Top spawn area: x from -4 to 4 and y from 6 to 10, so a top spawn starts at least 6 units
    /// above the origin.
    /// </summary>
    float range_Up_xMin = -4f;
    float range_Up_xMax = 4f;
    float range_Up_yMin = 6f;
    float range_Up_yMax = 10f;

    /// <summary>
    /// Bottom spawn area: with the bounds taken in either order, y falls between -10 and -6,
    /// mirroring the top area.
    /// </summary>
    float range_Down_xMin = -4f;
    float range_Down_xMax = 4f;
    float range_Down_yMin = -6f;
    float range_Down_yMax = -10f;

    /// <summary>
    /// Seconds until the next enemy spawn, and the next health spawn when kidss is 0. FixedUpdate
    /// counts it down by Time.deltaTime and, once it reaches 0, resets it to an interval that
    /// shrinks with elapsed time: 2 s up to 240 s, then 1.8, 1.6 and so on, down to 0.5 s after
    /// 2400 s.
    /// </summary>
    float timerCtr = 2f;
    /// <summary>
    /// Countdown for powerups. It starts at 10 s and is reset to 10 s during the first 240 s, then
    /// to one second less for each later 240 s band down to 1 s, and to 0.5 s after 2400 s.
    /// </summary>
    float timerCtr_powerup = 10f;

    /// <summary>
    /// Objects cloned by the dup methods. dupHealth and dupPowerUp store each new clone back into
    /// health and powerup, so the next clone copies the latest one, while enemy keeps pointing at
    /// the same object. The StartRotatorSprite methods swap rotator's sprite and PolygonCollider2D,
    /// and the shield turns on its BoxCollider2D.
    /// </summary>
    public GameObject health, enemy, powerup, rotator;
    public Sprite sp_enemy_1, sp_enemy_2, sp_enemy_3, sp_enemy_4, sp_enemy_5, sp_enemy_6, sp_enemy_7, sp_enemy_8, sp_enemy_9, sp_enemy_10;
    public Sprite sp_powerup_1, sp_powerup_2, sp_powerup_3, sp_powerup_4, sp_powerup_5, sp_powerup_6, sp_powerup_7, sp_powerup_8;
    public Sprite sp_health_1, sp_health_2, sp_health_3, sp_health_4, sp_health_5, sp_health_6, sp_health_7, sp_health_8, sp_health_9, sp_health_10;

    /// <summary>
    /// Rebuilt by tag lookup on every fixed step, so clones destroyed since the last step drop out
    /// with no other bookkeeping.
    /// </summary>
    GameObject[] items_in_play;
    GameObject[] health_backdrop_sprites, enemy_backdrop_sprites, powerup_backdrop_sprites;

    /// <summary>
    /// Distance each clone moves per fixed step: move_speed times the step length. Example: at
    /// move_speed 3 with a 0.02 s fixed step, step is 0.06, so clones close in at 3 units per
    /// second.
    /// </summary>
    float step;
    /// <summary>
    /// Running spawn counts. Each clone is named with its count, such as "enemy_12", so the dup
    /// methods can later find by name the clone made 10 or 25 calls earlier and destroy it.
    /// </summary>
    int dupEnemyCtr, dupHealthCtr, duppowerupCtr;
    /// <summary>
    /// Random rolls from the last sprite choice; each select method overwrites its own.
    /// </summary>
    int enemy_SpriteDecider, health_SpriteDecider, powerup_SpriteDecider;

    /// <summary>
    /// Number of collisions handled since the last fixed step. OnCollisionEnter2D raises it and
    /// stores the hit object's name at that index of comboNames, starting at 1. FixedUpdate clears
    /// those entries and sets it back to 0.
    /// </summary>
    public int combo;

    /// <summary>
    /// Countdowns for the spell coroutines. Each coroutine resets its own value when it starts, so
    /// values set in the inspector are replaced.
    /// </summary>
    public float healTime = 5f;
    public float poisonTime = 5f;
    public float freezeTime = 3f;
    public float chilliTime = 5f;
    public float shieldTime = 5f;
    public float alcoholTime = 5f;

    /// <summary>
    /// Flags raised by the spells. takenFreeze stops Touch_Aim, takenChilli suspends the speed
    /// schedule, takenShield turns on the rotator's BoxCollider2D and lets OnTriggerEnter2D destroy
    /// enemies, and takenAlcohol replaces normal aiming with the mirrored aim of the alcohol
    /// coroutine.
    /// </summary>
    bool takenHeal = false;
    bool takenPoison = false;
    bool takenFreeze = false;
    bool takenChilli = false;
    bool takenShield = false;
    bool takenAlcohol = false;

    public bool taken_emp = false;

    public GameObject Empty_movement_parent;
    /// <summary>
    /// The list indexer does not grow the list, so it must already hold more entries than the most
    /// collisions that can land in one fixed step. Entry 0 is never written in this class.
    /// </summary>
    public List<string> comboNames = new List<string>();

    public eater_eaterScript bloodd;

    /// <summary>
    /// Length of the current run of enemy catches. Every enemy entry handled in OnCollisionEnter2D
    /// adds 1, a health or powerup entry resets it to 0, and combo_sprites also resets it once it
    /// passes 10. combo_sprites picks the on-screen counter from it, and FixedUpdate hides that
    /// counter while it is 0.
    /// </summary>
    public int com;

    /// <summary>
    /// Score and high score labels. Start shrinks the high score's characterSize to 0, and Update
    /// sets it to 0.01 once the keys read paused 1 and resume 0.
    /// </summary>
    public TextMesh highscore, score;

    public float normalScore;
    bool combo_broken;
    /// <summary>
    /// Camera moved by the two shakes, recoloured by the background coroutines and zoomed by
    /// spectacles.
    /// </summary>
    public Camera kamera;
    public Vector3 pos;
    public eater_eaterScript eater;
    public pause_menu pause_script;

    /// <summary>
    /// Sprites swapped onto the pause script's banner. Update also compares the banner against
    /// GameoverSprite so that the death sound plays only once.
    /// </summary>
    public Sprite PauseSprite, GameoverSprite;

    public Slider slider;
    /// <summary>
    /// Value that bar_anim raises by 0.02 per pass and puts back to 0 when it ends. Overlapping
    /// bar_anim runs add to this same value.
    /// </summary>
    public float sliderVal;

    /// <summary>
    /// re and the four colours below are the end points the background coroutines blend the camera
    /// colour between. Start sets each of them with an alpha of 10 out of 255, about 0.04 once
    /// stored as a Color.
    /// </summary>
    public Color32 re;
    /// <summary>
    /// Blend position shared by all five background coroutines. Each pass adds 0.0002, and the
    /// value drops back to 0 after passing 0.9 or 0.7.
    /// </summary>
    public float tim;
    public Color gre, blu, pink, yellow;

    public Sprite rot_1;
    public Sprite rot_2;
    public Sprite rot_3;
    public Sprite rot_4;
    public Sprite rot_5;
    public Sprite rot_6;
    public Sprite rot_7;
    public Sprite rot_8;
    public Sprite rot_9;
    public Sprite rot_10;
    public Sprite rot_11;
    public Sprite rot_12;
    public Sprite rot_13;
    public Sprite rot_14;
    public Sprite rot_15;
    public Sprite rot_16;
    public Sprite rot_17;
    public Sprite rot_18;
    public Sprite rot_19;
    public Sprite rot_20;

    /// <summary>
    /// combo_sprites shows combo_parent with a counter sprite, com_1 to com_9, tilted by -5, 0 or 5
    /// degrees. From 4 catches on, combo_type shows the nice, mega, ultra or legendary label.
    /// </summary>
    public GameObject combo_parent, combo_type;
    public Sprite com_1, com_2, com_3, com_4, com_5, com_6, com_7, com_8, com_9;
    public Sprite nice_combo, mega_combo, ultra_combo, legendary_combo;
    public Animator combo_parent_anim;
    public Animator combo_type_anim;

    /// <summary>
    /// Next whole second at which the alcohol branch of FixedUpdate logs. Example: at Time.time 7.3
    /// it logs and moves nextUpdate to 8.
    /// </summary>
    int nextUpdate = 1;

    public int timeScore;
    /// <summary>
    /// Selects which background coroutine FixedUpdate starts. It stays -1, so no coroutine starts,
    /// until the speed schedule first assigns a value from 0 to 4 once rounded elapsed time passes
    /// 0, at about half a second.
    /// </summary>
    int back_count = -1;

    public float xaxis;
    public float yaxis;
    public float zrot;

    public Color32[] colors = new Color32[5];
    /// <summary>
    /// Roll from 0 to 199 made by the StartRotatorSprite methods.
    /// </summary>
    public int rotator_decider;
    // The survival second or combo score at which the rotator sprite was last drawn anew.
    int rotator_sprite_mark;

    public float move_speed = 1f; // Value of Game Speed
    /// <summary>
    /// Second camera reference. Only the game-over branches of Update use it, clearing its rotation
    /// and placing it at (0, 0, -10).
    /// </summary>
    public Camera Kamera;
    float camera_size_counter = 5f;
    /*Go game object*/
    public GameObject ready_set_go_parent;
    public Animator ready_set_go;
    //Special Effects
    public ParticleSystem Broke_particle;
    /// <summary>
    /// Counts frames whose score beats the stored high score. Once the record is stored the score
    /// equals it, so the count rises only on frames that set a new record. The particles play only
    /// when it first becomes 1, once per round.
    /// </summary>
    public int first_time;

    /// <summary>
    /// Bursts moved to the hit object and played by OnCollisionEnter2D, chosen by the kind of
    /// object and its sprite name.
    /// </summary>
    public ParticleSystem Red_burst_particle, yellow_burst_particles, Green_burst_particles, Brown_burst_particles;

    /// <summary>
    /// For each collision, one of seven of these, every one except explosion and yes, is moved to
    /// the hit object and played at random. explosion plays for three enemy sprites, and yes plays
    /// on a new record.
    /// </summary>
    public ParticleSystem explosion, pow, splash, puff, kaboom, boom, bang, yes, crash;
    /*Particles Ends here*/

    // Use this for initialization
    void Start()
    {
        // Resets the round. It clears the pause keys so that Update runs at timeScale 1, stops
        // every effect and sets up the branch picked by kidss. At 1, health starts at 100 and the
        // score is elapsed seconds. Otherwise health starts at 40, the label shows
        // highscore_pref_arcade, and combo_score is set to the rounded time since load, normally
        // 0. It ends by starting ready_set_anim.
        PlayerPrefs.SetInt("resume", 1);
        PlayerPrefs.SetInt("paused", 0);
        combo_type_anim.StopPlayback();
        combo_parent_anim.StopPlayback();
        ready_set_go_parent.SetActive(true);
        ready_set_go.Play("ready_set_go");
        combo_parent.SetActive(false);
        combo_type.SetActive(false);
        Broke_particle.Stop();
        /*Special Particles*/
        Red_burst_particle.Stop();
        Green_burst_particles.Stop();
        yellow_burst_particles.Stop();
        Brown_burst_particles.Stop();
        pow.Stop();
        splash.Stop();
        puff.Stop();
        kaboom.Stop();
        boom.Stop();
        bang.Stop();
        yes.Stop();
        crash.Stop();
        explosion.Stop();
        /*Special Particles end Here*/
        pause_script.Banner.GetComponent<SpriteRenderer>().sprite = PauseSprite;

        takenChilli = false;
        // Only a kidss value of 1 takes this branch. Any other value, including a missing key,
        // which GetInt reads as 0, takes the else branch.
        if (PlayerPrefs.GetInt("kidss") == 1)
        {
            legend_music.Play();

            StartRotatorSprite_legend();
            highscore.text = PlayerPrefs.GetInt("highscore_pref_survival").ToString();
            // A characterSize of 0 keeps the high score out of sight during play; Update raises it
            // when the game stops.
            highscore.characterSize = 0;
            // Health is kept both on bloodd and under the "health" key. The spells and Update
            // write the key after each change to keep the two in step.
            bloodd.healthCounter = 100f;
            PlayerPrefs.SetFloat("health", bloodd.healthCounter);

            move_speed = 1f;
            step = move_speed * Time.deltaTime;

            timeScore = 0;
            timeScore = Mathf.RoundToInt(Time.timeSinceLevelLoad);
            score.text = timeScore.ToString();
        }
        else
        {
            legend_music.Play();
            StartRotatorSprite_child();

            highscore.text = PlayerPrefs.GetInt("highscore_pref_arcade").ToString();
            highscore.characterSize = 0;
            bloodd.healthCounter = 40f;
            PlayerPrefs.SetFloat("health", bloodd.healthCounter);

            move_speed = 1f;
            step = move_speed * Time.deltaTime;

            PlayerPrefs.SetInt("combo_score", Mathf.RoundToInt(Time.timeSinceLevelLoad));
        }
        combo_parent.SetActive(false);

        isButtonController = false;
        insPosZero = new Vector3(0, 0, 0);
        re = new Color32(172, 134, 180, 10);
        gre = new Color32(5, 70, 11, 10);
        blu = new Color32(40, 116, 166, 10);
        pink = new Color32(77, 5, 68, 10);
        yellow = new Color32(112, 123, 0, 10);
        first_time = 0;
        // Runs the ready-set-go sequence for about 7 s. Update also switches the prompt off when
        // rounded elapsed time reaches 4.
        StartCoroutine(ready_set_anim());
    }

    /// <summary>
    /// Drives the round at the physics rate. In order, it updates the score and rotator sprite for
    /// the active branch, sets the speed from elapsed time, clears this step's combo entries,
    /// advances the background blend, aims, runs the spawn timers and moves every spawned object
    /// one step toward the origin. None of this runs while Time.timeScale is 0, because Unity skips
    /// fixed steps then.
    /// </summary>
    void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("kidss") == 1)
        {
            // Score is elapsed seconds rounded to the nearest whole number; for example, 59.6 s
            // shows 60.
            timeScore = Mathf.RoundToInt(Time.timeSinceLevelLoad);
            score.text = timeScore.ToString();

            // Skips time 0, because 0 % 60 is also 0 and would otherwise swap the sprite right at
            // load.
            if (Time.timeSinceLevelLoad == 0)
            {

            }
            else if (Mathf.FloorToInt(Time.timeSinceLevelLoad) % 60 == 0 && Mathf.FloorToInt(Time.timeSinceLevelLoad) != rotator_sprite_mark)//Increment Every 60 seconds
            {
                // FixedUpdate runs many times within one whole second, so the mark limits the swap
                // to the first step of seconds 60, 120, 180 and so on.
                rotator_sprite_mark = Mathf.FloorToInt(Time.timeSinceLevelLoad);
                StartRotatorSprite_legend();
                step = move_speed * Time.deltaTime;
            }
        }
        else if (PlayerPrefs.GetInt("kidss") == 0)
        {
            PlayerPrefs.SetInt("combo_score", PlayerPrefs.GetInt("combo_score"));
            // The label follows combo_score, which OnCollisionEnter2D raises by com for each enemy
            // entry it handles.
            score.text = PlayerPrefs.GetInt("combo_score").ToString();

            if (PlayerPrefs.GetInt("combo_score") == 0)
            {

            }
            else if (PlayerPrefs.GetInt("combo_score") % 120 == 0 && PlayerPrefs.GetInt("combo_score") != rotator_sprite_mark)//Increment Every 120 Combo
            {
                // Only an exact multiple of 120 triggers the swap. Catches add com at a time, so a
                // jump from 118 to 121 passes 120 without a swap.
                rotator_sprite_mark = PlayerPrefs.GetInt("combo_score");
                StartRotatorSprite_child();
                step = move_speed * Time.deltaTime;
            }
        }

        // While red_chilli holds takenChilli, this schedule is skipped so that its speed of 5
        // stands. Otherwise rounded elapsed seconds pick move_speed, rising by 0.2 per band from 3
        // to 7.2 and reaching 7.5 after 7200 s, and back_count, which cycles from 0 to 4. Both
        // bounds are exclusive, so at a rounded value equal to a bound, or from 2420 to 2600, no
        // branch runs and the previous values stay.
        if (takenChilli == false)
        {
            if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 0 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 60)
            {
                back_count = 0;
                move_speed = 3f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 60 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 120)
            {
                back_count = 1;
                move_speed = 3.2f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 120 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 240)
            {
                back_count = 2;
                move_speed = 3.4f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 240 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 360)
            {
                back_count = 3;
                move_speed = 3.6f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 360 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 480)
            {
                back_count = 4;
                move_speed = 3.8f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 480 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 620)
            {
                // The background cycle starts over at 0 here and again at every fifth band after
                // this one.
                back_count = 0;
                move_speed = 4f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 620 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 980)
            {
                back_count = 1;
                move_speed = 4.2f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 980 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 1340)
            {
                back_count = 2;
                move_speed = 4.4f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 1340 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 1700)
            {
                back_count = 3;
                move_speed = 4.6f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 1700 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 2060)
            {
                back_count = 4;
                move_speed = 4.8f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 2060 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 2420)
            {
                back_count = 0;
                move_speed = 5f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 2600 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 3000)
            {
                back_count = 1;
                move_speed = 5.2f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 3000 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 3400)
            {
                back_count = 2;
                move_speed = 5.4f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 3400 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 3800)
            {
                back_count = 3;
                move_speed = 5.6f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 3800 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 4200)
            {
                back_count = 4;
                move_speed = 5.8f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 4200 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 4600)
            {
                back_count = 0;
                move_speed = 6f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 4600 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 5000)
            {
                back_count = 1;
                move_speed = 6.2f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 5000 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 5400)
            {
                back_count = 2;
                move_speed = 6.4f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 5400 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 5800)
            {
                back_count = 3;
                move_speed = 6.6f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 5800 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 6200)
            {
                back_count = 4;
                move_speed = 6.8f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 6200 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 6600)
            {
                back_count = 0;
                move_speed = 7f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 6600 && Mathf.RoundToInt(Time.timeSinceLevelLoad) < 7200)
            {
                back_count = 1;
                move_speed = 7.2f;
                step = move_speed * Time.deltaTime;
            }
            else if (Mathf.RoundToInt(Time.timeSinceLevelLoad) > 7200)
            {
                back_count = 2;
                move_speed = 7.5f;
                step = move_speed * Time.deltaTime;
            }
        }
        // Hides the combo display whenever no run of enemy catches is active.
        if (com == 0)
        {
            combo_parent.SetActive(false);
            combo_type.SetActive(false);
        }
        // Resets the per-step catch count that OnCollisionEnter2D uses as the comboNames index, and
        // clears the names this step wrote so that later catches do not handle them again.
        if (combo >= 1)
        {
            for (int combo_entry = 1; combo_entry <= combo; combo_entry++)
            {
                comboNames[combo_entry] = "";
            }
            combo = 0;
        }
        // A new coroutine starts on every fixed step. Its first pass sets the camera colour from
        // the shared tim and adds 0.0002 to it before waiting 120 s of real time. With a 0.02 s
        // fixed step the blend therefore advances about 0.01 per second and starts over from 0
        // after roughly 70 to 90 s.
        if (back_count == 0)
        {
            StartCoroutine(background());
        }
        else if (back_count == 1)
        {
            StartCoroutine(background_2());
        }
        else if (back_count == 2)
        {
            StartCoroutine(background_3());
        }
        else if (back_count == 3)
        {
            StartCoroutine(background_4());
        }
        else if (back_count == 4)
        {
            StartCoroutine(background_5());
        }
        // Under alcohol, that coroutine's mirrored aim replaces Touch_Aim, and this branch only
        // logs once per whole second. Under freeze, no aiming runs at all.
        if (takenAlcohol == true)
        {
            if (Time.time >= nextUpdate)
            {
                Debug.Log(Time.time + ">=" + nextUpdate);
                // Rounding down and adding 1 makes the log fire once per whole second, however
                // many fixed steps fall within it.
                nextUpdate = Mathf.FloorToInt(Time.time) + 1;
            }
        }
        else if (takenFreeze == false)
        {
            Touch_Aim();
        }

        // Puts this object back at the origin every step, the point all clones converge on,
        // whatever the collisions did to it.
        transform.position = new Vector3(0, 0, 0);

        // Counts down in both branches; a spawn fires on the first step at or below 0.
        timerCtr -= Time.deltaTime;
        if (PlayerPrefs.GetInt("kidss") == 0)
        {
            // With kidss at 0, each spawn adds an enemy and a health item. Elapsed time picks the
            // next interval, and both bounds are exclusive, so a step landing exactly on 240, 480
            // and so on leaves timerCtr at or below 0, and the next step tries again.
            if (timerCtr <= 0)
            {
                if (Time.timeSinceLevelLoad > 0f && Time.timeSinceLevelLoad < 240f)
                {
                    timerCtr = 2f;
                    dupEnemy();
                    dupHealth();
                }
                else if (Time.timeSinceLevelLoad > 240 && Time.timeSinceLevelLoad < 480)
                {
                    timerCtr = 1.8f;
                    dupEnemy();
                    dupHealth();
                }
                else if (Time.timeSinceLevelLoad > 480 && Time.timeSinceLevelLoad < 720)
                {
                    timerCtr = 1.6f;
                    dupEnemy();
                    dupHealth();
                }
                else if (Time.timeSinceLevelLoad > 720 && Time.timeSinceLevelLoad < 960)
                {
                    timerCtr = 1.4f;
                    dupEnemy();
                    dupHealth();
                }
                else if (Time.timeSinceLevelLoad > 960 && Time.timeSinceLevelLoad < 1200)
                {
                    timerCtr = 1.2f;
                    dupEnemy();
                    dupHealth();
                }
                else if (Time.timeSinceLevelLoad > 1200 && Time.timeSinceLevelLoad < 1440)
                {
                    timerCtr = 1f;
                    dupEnemy();
                    dupHealth();
                }
                else if (Time.timeSinceLevelLoad > 1440 && Time.timeSinceLevelLoad < 1680)
                {
                    timerCtr = 0.9f;
                    dupEnemy();
                    dupHealth();
                }
                else if (Time.timeSinceLevelLoad > 1680 && Time.timeSinceLevelLoad < 1920)
                {
                    timerCtr = 0.8f;
                    dupEnemy();
                    dupHealth();
                }
                else if (Time.timeSinceLevelLoad > 1920 && Time.timeSinceLevelLoad < 2160)
                {
                    timerCtr = 0.7f;
                    dupEnemy();
                    dupHealth();
                }
                else if (Time.timeSinceLevelLoad > 2160 && Time.timeSinceLevelLoad < 2400)
                {
                    timerCtr = 0.6f;
                    dupEnemy();
                    dupHealth();
                }
                else if (Time.timeSinceLevelLoad > 2400f)
                {
                    timerCtr = 0.5f;
                    dupEnemy();
                    dupHealth();
                }
            }

            // Powerups run on their own countdown, from every 10 s early on down to every 0.5 s
            // after 2400 s.
            timerCtr_powerup -= Time.deltaTime;
            if (timerCtr_powerup <= 0)
            {
                if (Time.timeSinceLevelLoad > 0f && Time.timeSinceLevelLoad < 240f)
                {
                    timerCtr_powerup = 10f;
                    dupPowerUp();
                }
                else if (Time.timeSinceLevelLoad > 240 && Time.timeSinceLevelLoad < 480)
                {
                    timerCtr_powerup = 9f;
                    dupPowerUp();
                }
                else if (Time.timeSinceLevelLoad > 480 && Time.timeSinceLevelLoad < 720)
                {
                    timerCtr_powerup = 8f;
                    dupPowerUp();
                }
                else if (Time.timeSinceLevelLoad > 720 && Time.timeSinceLevelLoad < 960)
                {
                    timerCtr_powerup = 7f;
                    dupPowerUp();
                }
                else if (Time.timeSinceLevelLoad > 960 && Time.timeSinceLevelLoad < 1200)
                {
                    timerCtr_powerup = 6f;
                    dupPowerUp();
                }
                else if (Time.timeSinceLevelLoad > 1200 && Time.timeSinceLevelLoad < 1440)
                {
                    timerCtr_powerup = 5f;
                    dupPowerUp();
                }
                else if (Time.timeSinceLevelLoad > 1440 && Time.timeSinceLevelLoad < 1680)
                {
                    timerCtr_powerup = 4f;
                    dupPowerUp();
                }
                else if (Time.timeSinceLevelLoad > 1680 && Time.timeSinceLevelLoad < 1920)
                {
                    timerCtr_powerup = 3f;
                    dupPowerUp();
                }
                else if (Time.timeSinceLevelLoad > 1920 && Time.timeSinceLevelLoad < 2160)
                {
                    timerCtr_powerup = 2f;
                    dupPowerUp();
                }
                else if (Time.timeSinceLevelLoad > 2160 && Time.timeSinceLevelLoad < 2400)
                {
                    timerCtr_powerup = 1f;
                    dupPowerUp();
                }
                else if (Time.timeSinceLevelLoad > 2400f)
                {
                    timerCtr_powerup = 0.5f;
                    dupPowerUp();
                }
            }
        }
        else if (PlayerPrefs.GetInt("kidss") == 1)
        {
            // With kidss at 1 only enemies spawn, and the band is picked by the integer timeScore.
            // timeScore holds 240 from 239.5 s to 240.5 s, and likewise at each bound, so for that
            // second no branch runs and no enemy spawns until the next band resets timerCtr.
            if (timerCtr <= 0)
            {
                if (timeScore > 0f && timeScore < 240f)
                {
                    timerCtr = 2f;
                    dupEnemy();
                }
                else if (timeScore > 240 && timeScore < 480)
                {
                    timerCtr = 1.8f;
                    dupEnemy();
                }
                else if (timeScore > 480 && timeScore < 720)
                {
                    timerCtr = 1.6f;
                    dupEnemy();
                }
                else if (timeScore > 720 && timeScore < 960)
                {
                    timerCtr = 1.4f;
                    dupEnemy();
                }
                else if (timeScore > 960 && timeScore < 1200)
                {
                    timerCtr = 1.2f;
                    dupEnemy();
                }
                else if (timeScore > 1200 && timeScore < 1440)
                {
                    timerCtr = 1f;
                    dupEnemy();
                }
                else if (timeScore > 1440 && timeScore < 1680)
                {
                    timerCtr = 0.9f;
                    dupEnemy();
                }
                else if (timeScore > 1680 && timeScore < 1920)
                {
                    timerCtr = 0.8f;
                    dupEnemy();
                }
                else if (timeScore > 1920 && timeScore < 2160)
                {
                    timerCtr = 0.7f;
                    dupEnemy();
                }
                else if (timeScore > 2160 && timeScore < 2400)
                {
                    timerCtr = 0.6f;
                    dupEnemy();
                }
                else if (timeScore > 2400f)
                {
                    timerCtr = 0.5f;
                    dupEnemy();
                }
            }

            // The powerup timer follows the same bands and has the same one-second gap at each
            // bound.
            timerCtr_powerup -= Time.deltaTime;
            if (timerCtr_powerup <= 0)
            {
                if (timeScore > 0f && timeScore < 240f)
                {
                    timerCtr_powerup = 10f;
                    dupPowerUp();
                }
                else if (timeScore > 240 && timeScore < 480)
                {
                    timerCtr_powerup = 9f;
                    dupPowerUp();
                }
                else if (timeScore > 480 && timeScore < 720)
                {
                    timerCtr_powerup = 8f;
                    dupPowerUp();
                }
                else if (timeScore > 720 && timeScore < 960)
                {
                    timerCtr_powerup = 7f;
                    dupPowerUp();
                }
                else if (timeScore > 960 && timeScore < 1200)
                {
                    timerCtr_powerup = 6f;
                    dupPowerUp();
                }
                else if (timeScore > 1200 && timeScore < 1440)
                {
                    timerCtr_powerup = 5f;
                    dupPowerUp();
                }
                else if (timeScore > 1440 && timeScore < 1680)
                {
                    timerCtr_powerup = 4f;
                    dupPowerUp();
                }
                else if (timeScore > 1680 && timeScore < 1920)
                {
                    timerCtr_powerup = 3f;
                    dupPowerUp();
                }
                else if (timeScore > 1920 && timeScore < 2160)
                {
                    timerCtr_powerup = 2f;
                    dupPowerUp();
                }
                else if (timeScore > 2160 && timeScore < 2400)
                {
                    timerCtr_powerup = 1f;
                    dupPowerUp();
                }
                else if (timeScore > 2400f)
                {
                    timerCtr_powerup = 0.5f;
                    dupPowerUp();
                }
            }
        }

        // Objects are found by tag on every step. Clones carry "insObj" and enemy backdrops
        // "enemy_backdrop", both set in the dup methods.
        items_in_play = GameObject.FindGameObjectsWithTag("insObj");
        health_backdrop_sprites = GameObject.FindGameObjectsWithTag("health_backdrop");
        enemy_backdrop_sprites = GameObject.FindGameObjectsWithTag("enemy_backdrop");
        powerup_backdrop_sprites = GameObject.FindGameObjectsWithTag("powerup_backdrop");

        // Clones are sorted by name prefix, but each kind moves the same way. MoveTowards stops at
        // the target, so a clone that reaches the origin stays there rather than passing through.
        foreach (GameObject item in items_in_play)
        {
            if (item.name.Contains("health_"))
            {
                item.transform.position = Vector3.MoveTowards(item.transform.position, insPosZero, step);

            }
            else if (item.name.Contains("enemy_"))
            {
                item.transform.position = Vector3.MoveTowards(item.transform.position, insPosZero, step);
            }
            else if (item.name.Contains("powerup_"))
            {
                item.transform.position = Vector3.MoveTowards(item.transform.position, insPosZero, step);
            }
        }
        foreach (GameObject health_backdrops in health_backdrop_sprites)
        {
            health_backdrops.transform.position = Vector3.MoveTowards(health_backdrops.transform.position, insPosZero, step);
        }
        foreach (GameObject enemy_backdrops in enemy_backdrop_sprites)
        {
            enemy_backdrops.transform.position = Vector3.MoveTowards(enemy_backdrops.transform.position, insPosZero, step);

            // Backdrop animators are switched off while the "paused" key is 1 and on again
            // otherwise.
            if (PlayerPrefs.GetInt("paused") == 1)
            {
                enemy_backdrops.GetComponent<Animator>().enabled = false;
            }
            else
            {
                enemy_backdrops.GetComponent<Animator>().enabled = true;
            }
        }
        foreach (GameObject powerup_backdrops in powerup_backdrop_sprites)
        {
            powerup_backdrops.transform.position = Vector3.MoveTowards(powerup_backdrops.transform.position, insPosZero, step);
        }
    }

    public string test;
    public AudioSource legend_music;
    /// <summary>
    /// OnCollisionEnter2D chooses among the first three by the hit object's name prefix;
    /// death_sound plays once at game over.
    /// </summary>
    public AudioSource enemy_sound, health_sound, powerup_sound, death_sound;
    bool isSomething;
    int random_pan;

    /// <summary>
    /// Runs every frame. It switches off the intro prompt at 4 s, handles game over or a new high
    /// score for the active branch, turns the "paused" and "resume" keys into Time.timeScale and
    /// matches the rotator's BoxCollider2D to the shield flag. Update keeps running at timeScale 0,
    /// so these checks still act while the game is stopped.
    /// </summary>
    void Update()
    {
        // RoundToInt gives 4 from 3.5 s to 4.5 s, so the prompt is switched off during that
        // second.
        if (Mathf.RoundToInt(Time.timeSinceLevelLoad) == 4)
        {
            ready_set_go.StopPlayback();
            ready_set_go_parent.SetActive(false);
        }

        if (PlayerPrefs.GetInt("kidss") == 1)
        {
            // Game over comes once healthCounter reaches 0 or below. This branch runs on every
            // frame while that holds; the death sound starts only on the first.
            if (bloodd.healthCounter <= 0f)
            {
                legend_music.Pause();
                if (pause_script.Banner.GetComponent<SpriteRenderer>().sprite != GameoverSprite)
                {
                    death_sound.Play();
                }
                pause_script.Banner.GetComponent<SpriteRenderer>().sprite = GameoverSprite;
                pause_script.resume.GetComponent<SpriteRenderer>().sprite = pause_script.retryBtnSprite;

                // Setting resume to 0 and paused to 1 makes the check further down stop time and
                // show the high score.
                PlayerPrefs.SetInt("resume", 0);
                PlayerPrefs.SetInt("paused", 1);

                // Sets blurEffect_Value's "_Size" to 2, the value ready_set_anim uses while its
                // prompt shows. Kamera's rotation is then cleared and it is placed at (0, 0, -10).
                bloodd.blurEffect_Value.SetFloat("_Size", 2f);
                Kamera.transform.rotation = Quaternion.Euler(0, 0, 0);
                Kamera.transform.position = new Vector3(0, 0, -10);
            }
            else if (timeScore > PlayerPrefs.GetInt("highscore_pref_survival"))
            {
                first_time += 1;
                if (first_time == 1)
                {
                    Broke_particle.Play();
                    yes.Play();
                }
                PlayerPrefs.SetInt("highscore_pref_survival", timeScore);
                highscore.text = PlayerPrefs.GetInt("highscore_pref_survival").ToString();
            }

        }
        else if (PlayerPrefs.GetInt("kidss") == 0)
        {
            // Same game-over handling as the kidss 1 branch above.
            if (bloodd.healthCounter <= 0f)
            {
                legend_music.Pause();
                if (pause_script.Banner.GetComponent<SpriteRenderer>().sprite != GameoverSprite)
                {
                    death_sound.Play();
                }
                pause_script.Banner.GetComponent<SpriteRenderer>().sprite = GameoverSprite;
                pause_script.resume.GetComponent<SpriteRenderer>().sprite = pause_script.retryBtnSprite;

                PlayerPrefs.SetInt("resume", 0);
                PlayerPrefs.SetInt("paused", 1);

                bloodd.blurEffect_Value.SetFloat("_Size", 2f);
                Kamera.transform.rotation = Quaternion.Euler(0, 0, 0);
                Kamera.transform.position = new Vector3(0, 0, -10);
            }
            else if (PlayerPrefs.GetInt("combo_score") > PlayerPrefs.GetInt("highscore_pref_arcade"))
            {
                // Same record handling, comparing combo_score with highscore_pref_arcade.
                first_time += 1;
                if (first_time == 1)
                {
                    Broke_particle.Play();
                    yes.Play();
                }
                PlayerPrefs.SetInt("highscore_pref_arcade", PlayerPrefs.GetInt("combo_score"));
                highscore.text = PlayerPrefs.GetInt("highscore_pref_arcade").ToString();
            }
            else if (bloodd.healthCounter >= 100)
            {
                // Reaching 100 health in this branch restarts the character:
                // bloodd.StartCharacterSprite runs, the ready-set-go sequence replays with its
                // blur, and health drops back to the starting 40.
                bloodd.StartCharacterSprite();
                StartCoroutine(ready_set_anim());
                bloodd.healthCounter = 40f;
                PlayerPrefs.SetFloat("health", bloodd.healthCounter);
            }
        }

        // Only these two matching pairs change timeScale; any other mix of the two keys leaves the
        // current timeScale as it is.
        if (PlayerPrefs.GetInt("paused") == 0 && PlayerPrefs.GetInt("resume") == 1)
        {
            Time.timeScale = 1;
        }
        else if (PlayerPrefs.GetInt("paused") == 1 && PlayerPrefs.GetInt("resume") == 0)
        {
            Time.timeScale = 0;
            highscore.characterSize = 0.01f;
        }
        // Set every frame from takenShield, so the collider matches whatever the shield coroutine
        // last set the flag to.
        if (takenShield == false)
        {
            rotator.GetComponent<BoxCollider2D>().enabled = false;
        }
        else
        {
            rotator.GetComponent<BoxCollider2D>().enabled = true;
        }
    }
    /// <summary>
    /// Turns this object about z to face the pointer while "Fire1" reads 1. The offset is the
    /// pointer's screen position minus this object's, and Atan2 gives its angle: a pointer straight
    /// right gives 0 degrees, straight above gives 90 and straight left gives 180.
    /// </summary>
    void Touch_Aim()
    {
        if (Input.GetAxis("Fire1") == 1)
        {
            Vector3 pointer_offset = Camera.main.WorldToScreenPoint(transform.position);
            pointer_offset = Input.mousePosition - pointer_offset;
            float ang = Mathf.Atan2(pointer_offset.y, pointer_offset.x) * Mathf.Rad2Deg - baseAngle;
            transform.rotation = Quaternion.AngleAxis(ang, Vector3.forward);
        }
    }
    /// <summary>
    /// Handles each object that touches this one: a sound chosen by name, one of seven hit effects
    /// at random, then the combo pass. The hit object's name goes into comboNames at the next
    /// index, and every stored name is handled again, each time acting on the object just hit.
    /// Example, with only this step's entries holding a kind prefix: two enemies hit in one step,
    /// with com at 0, leave com at 1 after the first hit and 3 after the second, and with kidss at
    /// 0 they add 1, 2 and 3 to combo_score.
    /// </summary>
    void OnCollisionEnter2D(Collision2D colObj)
    {
        if (colObj.gameObject.name.Contains("enemy_"))
        {
            enemy_sound.Play();
        }
        else if (colObj.gameObject.name.Contains("health_"))
        {
            health_sound.Play();
        }
        else if (colObj.gameObject.name.Contains("powerup_"))
        {
            powerup_sound.Play();
        }

        // Random.Range with int bounds leaves out the upper one, so the values 0 to 6 map to seven
        // effects, each with a one in seven chance.
        int hit_effect = UnityEngine.Random.Range(0, 7);
        if (hit_effect == 0)
        {
            boom.transform.position = colObj.transform.position;
            boom.Play();
        }
        else if (hit_effect == 1)
        {
            pow.transform.position = colObj.transform.position;
            pow.Play();
        }
        else if (hit_effect == 2)
        {
            kaboom.transform.position = colObj.transform.position;
            kaboom.Play();
        }
        else if (hit_effect == 3)
        {
            splash.transform.position = colObj.transform.position;
            splash.Play();
        }
        else if (hit_effect == 4)
        {
            bang.transform.position = colObj.transform.position;
            bang.Play();
        }
        else if (hit_effect == 5)
        {
            puff.transform.position = colObj.transform.position;
            puff.Play();
        }
        else if (hit_effect == 6)
        {
            crash.transform.position = colObj.transform.position;
            crash.Play();
        }
        if (combo_broken)
        {
            combo_broken = false;
        }
        combo = combo + 1;
        comboNames[combo] = colObj.gameObject.name;

        foreach (string combo_name in comboNames)
        {
            if (combo_name.Contains("enemy_"))
            {
                StartCoroutine(small_shake());
                // Hiding the sprite and turning off the collider keeps the caught enemy from being
                // seen or hit again. The object stays in play and keeps moving until a later dup
                // call destroys it by name.
                colObj.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                colObj.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
                Red_burst_particle.transform.position = colObj.transform.position;
                com = com + 1;

                // Runs before the score is added, so when combo_sprites passes 10 and sets com to
                // 0, that catch adds 0 to combo_score.
                combo_sprites();

                if (PlayerPrefs.GetInt("kidss") == 0)
                {
                    PlayerPrefs.SetInt("combo_score", PlayerPrefs.GetInt("combo_score") + com);
                    score.text = PlayerPrefs.GetInt("combo_score").ToString();
                }

                // The sprite asset name picks the effect: enemy_2, enemy_4 and enemy_8 explode,
                // and every other enemy sprite gives the red burst.
                if (colObj.gameObject.GetComponent<SpriteRenderer>().sprite.name == "enemy_2" || colObj.gameObject.GetComponent<SpriteRenderer>().sprite.name == "enemy_4" || colObj.gameObject.GetComponent<SpriteRenderer>().sprite.name == "enemy_8")
                {
                    explosion.transform.position = colObj.transform.position;
                    explosion.Play();
                }
                else
                {
                    Red_burst_particle.Play();
                }
            }
            else if (combo_name.Contains("health_"))
            {
                // A health or powerup catch ends the run: com returns to 0 and the combo display
                // hides. The burst colour again comes from the sprite name.
                Green_burst_particles.transform.position = colObj.transform.position;
                colObj.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                colObj.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
                combo_broken = true;
                com = 0;
                combo_parent.SetActive(false);
                combo_type.SetActive(false);
                if (colObj.gameObject.GetComponent<SpriteRenderer>().sprite.name == "health_5" || colObj.gameObject.GetComponent<SpriteRenderer>().sprite.name == "health_9")
                {
                    Brown_burst_particles.Play();
                }
                else if (colObj.gameObject.GetComponent<SpriteRenderer>().sprite.name == "health_1" || colObj.gameObject.GetComponent<SpriteRenderer>().sprite.name == "health_2")
                {
                    Red_burst_particle.Play();
                }
                else
                {
                    Green_burst_particles.Play();
                }

            }
            else if (combo_name.Contains("powerup_"))
            {
                colObj.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                colObj.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
                Brown_burst_particles.transform.position = colObj.transform.position;
                Green_burst_particles.transform.position = colObj.transform.position;
                combo_broken = true;
                com = 0;
                combo_parent.SetActive(false);
                combo_type.SetActive(false);
                // Only powerup_3 gets the brown burst; every other powerup sprite gets the green
                // one.
                if (colObj.gameObject.GetComponent<SpriteRenderer>().sprite.name == "powerup_3")
                {
                    Brown_burst_particles.Play();
                }
                else
                {
                    Green_burst_particles.Play();
                }

            }
        }

    }
    /*Enemy Portion Starts Here*/
    void setInsPos(GameObject objHere)
    {
        // Places a new clone in one of four areas around the play field. All four points are
        // drawn, then an integer from 0 to 39 picks one: 0 to 10 for left (11 in 40), 11 to 20 for
        // top and 21 to 30 for right (10 each), and 31 to 39 for bottom (9). The two-argument
        // Vector3 constructor gives every point a z of 0.
        insPosLeft = new Vector3(UnityEngine.Random.Range(range_Left_xMin, range_Left_xMax), UnityEngine.Random.Range(range_Left_yMin, range_Left_yMax));
        insPosUp = new Vector3(UnityEngine.Random.Range(range_Up_xMin, range_Up_xMax), UnityEngine.Random.Range(range_Up_yMin, range_Up_yMax));
        insPosRight = new Vector3(UnityEngine.Random.Range(range_Right_xMin, range_Right_xMax), UnityEngine.Random.Range(range_Right_yMin, range_Right_yMax));
        insPosDown = new Vector3(UnityEngine.Random.Range(range_Down_xMin, range_Down_xMax), UnityEngine.Random.Range(range_Down_yMin, range_Down_yMax));

        int randomInsArea = UnityEngine.Random.Range(0, 40);
        if (randomInsArea <= 10)
        {
            objHere.transform.position = insPosLeft;
        }
        else if (randomInsArea > 10 && randomInsArea <= 20)
        {
            objHere.transform.position = insPosUp;
        }
        else if (randomInsArea > 20 && randomInsArea <= 30)
        {
            objHere.transform.position = insPosRight;
        }
        else if (randomInsArea > 30 && randomInsArea <= 40)
        {
            objHere.transform.position = insPosDown;
        }

    }
    /* Duplicate Enemy */
    public GameObject healthBackground;
    public Animator health_back_anim;
    /// <summary>
    /// dupEnemy replaces this field with each new backdrop, so the next call copies the latest
    /// backdrop.
    /// </summary>
    public GameObject enemyBackground;
    public Animator enemy_back_anim;
    public GameObject powerupBackground;
    public Animator powerup_back_anim;

    /// <summary>
    /// Spawns one enemy and its backdrop, named enemy_N and enemyBG_N with the same N so they can
    /// be removed as a pair. The backdrop is moved onto the enemy's spawn point, and both are
    /// tagged so that FixedUpdate moves them. Once more than 10 have spawned, it destroys the pair
    /// made 10 calls earlier, or 25 earlier when timerCtr is 0.5, the value the fastest band sets
    /// just before this call. For example, call 11 destroys enemy_1 and enemyBG_1.
    /// </summary>
    void dupEnemy()
    {
        dupEnemyCtr += 1;
        GameObject enemyObj = Instantiate(enemy);
        enemyBackground = Instantiate(enemyBackground);

        enemyObj.SetActive(true);
        enemyBackground.SetActive(true);
        enemyObj.GetComponent<SpriteRenderer>().enabled = true;
        enemyObj.GetComponent<PolygonCollider2D>().enabled = true;

        enemyObj.name = "enemy_" + dupEnemyCtr;
        enemyBackground.name = "enemyBG_" + dupEnemyCtr;

        setInsPos(enemyObj);

        enemyBackground.transform.position = enemyObj.transform.position;

        enemyObj.tag = "insObj";
        enemyBackground.tag = "enemy_backdrop";

        enemyBackground.GetComponent<SpriteRenderer>().enabled = true;
        enemyBackground.GetComponent<PolygonCollider2D>().enabled = true;

        // Swaps the clone's PolygonCollider2D for a new one, which builds its outline from the
        // renderer's sprite when it is added. Destroy takes effect later in the frame, so the old
        // and new colliders coexist until then.
        Destroy(enemyObj.GetComponent<PolygonCollider2D>());
        selectEnemySprite();
        enemyObj.AddComponent<PolygonCollider2D>();

        if (dupEnemyCtr <= 10)
        {
            return;
        }
        else
        {
            if (timerCtr == 0.5f)
            {
                // GameObject.Find only sees active objects. Caught enemies stay active with just
                // their renderer and collider off, so they are still found and removed here.
                Destroy(GameObject.Find("enemy_" + (dupEnemyCtr - 25)));
                Destroy(GameObject.Find("enemyBG_" + (dupEnemyCtr - 25)));
            }
            else
            {
                Destroy(GameObject.Find("enemy_" + (dupEnemyCtr - 10)));
                Destroy(GameObject.Find("enemyBG_" + (dupEnemyCtr - 10)));
            }
        }


    }

    /// <summary>
    /// Rolls 0 to 99 and puts one of ten sprites on the enemy template, which later clones copy.
    /// The first test takes 0 to 10, so sprite 1 gets 11 rolls, sprite 2 only gets 11 to 19 (9
    /// rolls), and each other sprite gets 10.
    /// </summary>
    void selectEnemySprite()
    {
        enemy_SpriteDecider = UnityEngine.Random.Range(0, 100);
        if (enemy_SpriteDecider <= 10)
        {
            enemy.GetComponent<SpriteRenderer>().sprite = sp_enemy_1;
        }
        else if (enemy_SpriteDecider >= 10 && enemy_SpriteDecider < 20)
        {
            enemy.GetComponent<SpriteRenderer>().sprite = sp_enemy_2;
        }
        else if (enemy_SpriteDecider >= 20 && enemy_SpriteDecider < 30)
        {
            enemy.GetComponent<SpriteRenderer>().sprite = sp_enemy_3;
        }
        else if (enemy_SpriteDecider >= 30 && enemy_SpriteDecider < 40)
        {
            enemy.GetComponent<SpriteRenderer>().sprite = sp_enemy_4;
        }
        else if (enemy_SpriteDecider >= 40 && enemy_SpriteDecider < 50)
        {
            enemy.GetComponent<SpriteRenderer>().sprite = sp_enemy_5;
        }
        else if (enemy_SpriteDecider >= 50 && enemy_SpriteDecider < 60)
        {
            enemy.GetComponent<SpriteRenderer>().sprite = sp_enemy_6;
        }
        else if (enemy_SpriteDecider >= 60 && enemy_SpriteDecider < 70)
        {
            enemy.GetComponent<SpriteRenderer>().sprite = sp_enemy_7;
        }
        else if (enemy_SpriteDecider >= 70 && enemy_SpriteDecider < 80)
        {
            enemy.GetComponent<SpriteRenderer>().sprite = sp_enemy_8;
        }
        else if (enemy_SpriteDecider >= 80 && enemy_SpriteDecider < 90)
        {
            enemy.GetComponent<SpriteRenderer>().sprite = sp_enemy_9;
        }
        else if (enemy_SpriteDecider >= 90 && enemy_SpriteDecider < 100)
        {
            enemy.GetComponent<SpriteRenderer>().sprite = sp_enemy_10;
        }

    }

    /*Health Duplicate*/
    void dupHealth()
    {
        // Spawns one health item named health_N at a random edge point; only the kidss 0 bands
        // call it, right after dupEnemy. It stores the clone back in health, so selectHealthSprite
        // sets the sprite on this new item, and the next call clones it. Past 10 items it destroys
        // health_(N-10), or health_(N-25) when timerCtr is 0.5.
        dupHealthCtr += 1;
        health = Instantiate(health);
        health.SetActive(true);
        health.GetComponent<SpriteRenderer>().enabled = true;
        health.GetComponent<PolygonCollider2D>().enabled = true;

        health.name = "health_" + dupHealthCtr;
        setInsPos(health);

        health.tag = "insObj";

        Destroy(health.GetComponent<PolygonCollider2D>());
        selectHealthSprite();
        health.AddComponent<PolygonCollider2D>();

        if (dupHealthCtr <= 10)
        {
            return;
        }
        else
        {
            if (timerCtr == 0.5f)
            {
                Destroy(GameObject.Find("health_" + (dupHealthCtr - 25)));
            }
            else
            {
                Destroy(GameObject.Find("health_" + (dupHealthCtr - 10)));
            }

        }

    }

    /// <summary>
    /// Uses the same 0 to 99 roll as selectEnemySprite, applied to the newest health clone: sprite
    /// 1 gets 11 rolls, sprite 2 gets 9 and each other sprite 10. The sprite name later picks its
    /// burst colour in OnCollisionEnter2D.
    /// </summary>
    void selectHealthSprite()
    {
        health_SpriteDecider = UnityEngine.Random.Range(0, 100);
        if (health_SpriteDecider <= 10)
        {
            health.GetComponent<SpriteRenderer>().sprite = sp_health_1;
        }
        else if (health_SpriteDecider >= 10 && health_SpriteDecider < 20)
        {
            health.GetComponent<SpriteRenderer>().sprite = sp_health_2;
        }
        else if (health_SpriteDecider >= 20 && health_SpriteDecider < 30)
        {
            health.GetComponent<SpriteRenderer>().sprite = sp_health_3;
        }
        else if (health_SpriteDecider >= 30 && health_SpriteDecider < 40)
        {
            health.GetComponent<SpriteRenderer>().sprite = sp_health_4;
        }
        else if (health_SpriteDecider >= 40 && health_SpriteDecider < 50)
        {
            health.GetComponent<SpriteRenderer>().sprite = sp_health_5;
        }
        else if (health_SpriteDecider >= 50 && health_SpriteDecider < 60)
        {
            health.GetComponent<SpriteRenderer>().sprite = sp_health_6;
        }
        else if (health_SpriteDecider >= 60 && health_SpriteDecider < 70)
        {
            health.GetComponent<SpriteRenderer>().sprite = sp_health_7;
        }
        else if (health_SpriteDecider >= 70 && health_SpriteDecider < 80)
        {
            health.GetComponent<SpriteRenderer>().sprite = sp_health_8;
        }
        else if (health_SpriteDecider >= 80 && health_SpriteDecider < 90)
        {
            health.GetComponent<SpriteRenderer>().sprite = sp_health_9;
        }
        else if (health_SpriteDecider >= 90 && health_SpriteDecider < 100)
        {
            health.GetComponent<SpriteRenderer>().sprite = sp_health_10;
        }

    }

    /*PowerUp Duplicate*/
    void dupPowerUp()
    {
        // Spawns powerup_N the same way dupHealth spawns health items, except that once more than
        // 10 have spawned it always removes powerup_(N-10).
        duppowerupCtr += 1;
        powerup = Instantiate(powerup);
        powerup.SetActive(true);
        powerup.GetComponent<SpriteRenderer>().enabled = true;
        powerup.GetComponent<PolygonCollider2D>().enabled = true;

        powerup.name = "powerup_" + duppowerupCtr;
        setInsPos(powerup);

        powerup.tag = "insObj";

        Destroy(powerup.GetComponent<PolygonCollider2D>());
        selectpowerupSprite();
        powerup.AddComponent<PolygonCollider2D>();

        if (duppowerupCtr <= 10)
        {
            return;
        }
        else
        {
            Destroy(GameObject.Find("powerup_" + (duppowerupCtr - 10)));
        }

    }
    /// <summary>
    /// Rolls 0 to 79 over eight sprites: sprite 1 takes 0 to 10 (11 rolls), sprite 2 takes 11 to 19
    /// (9 rolls) and each other sprite takes 10, so sprite 1 comes up 11 times in 80.
    /// </summary>
    void selectpowerupSprite()
    {
        powerup_SpriteDecider = UnityEngine.Random.Range(0, 80);
        if (powerup_SpriteDecider <= 10)
        {
            powerup.GetComponent<SpriteRenderer>().sprite = sp_powerup_1;
        }
        else if (powerup_SpriteDecider >= 10 && powerup_SpriteDecider < 20)
        {
            powerup.GetComponent<SpriteRenderer>().sprite = sp_powerup_2;
        }
        else if (powerup_SpriteDecider >= 20 && powerup_SpriteDecider < 30)
        {
            powerup.GetComponent<SpriteRenderer>().sprite = sp_powerup_3;
        }
        else if (powerup_SpriteDecider >= 30 && powerup_SpriteDecider < 40)
        {
            powerup.GetComponent<SpriteRenderer>().sprite = sp_powerup_4;
        }
        else if (powerup_SpriteDecider >= 40 && powerup_SpriteDecider < 50)
        {
            powerup.GetComponent<SpriteRenderer>().sprite = sp_powerup_5;
        }
        else if (powerup_SpriteDecider >= 50 && powerup_SpriteDecider < 60)
        {
            powerup.GetComponent<SpriteRenderer>().sprite = sp_powerup_6;
        }
        else if (powerup_SpriteDecider >= 60 && powerup_SpriteDecider < 70)
        {
            powerup.GetComponent<SpriteRenderer>().sprite = sp_powerup_7;
        }
        else if (powerup_SpriteDecider >= 70 && powerup_SpriteDecider < 80)
        {
            powerup.GetComponent<SpriteRenderer>().sprite = sp_powerup_8;
        }
    }



    /*POWER UP PORTION ENDS HERE*/
    /*Spells*/
    public IEnumerator heal_spell()
    {
        // healTime reads 4, 3, 2, 1, 0 before turning negative, so the heal adds 5 health, one
        // point roughly every 1.1 s, up to 100. It then stops the effect and hides the bar. The loop
        // bound of 6 leaves room for the pass that breaks.
        healTime = 5f;
        takenHeal = false;
        StartCoroutine(bar_anim());

        for (int healerTime = 0; healerTime <= 6; healerTime++)
        {
            healTime -= 1;
            if (healTime >= 0)
            {
                bloodd.healthCounter = Mathf.Min(bloodd.healthCounter + 1, 100f);
                PlayerPrefs.SetFloat("health", bloodd.healthCounter);


                yield return new WaitForSeconds(1f);
            }
            else
            {
                bloodd.heal.Stop();
                eater.loadingScreen.SetActive(false);
                break;
            }
            yield return new WaitForSeconds(.1f);
        }


    }

    /// <summary>
    /// Works like heal_spell in reverse: poisonTime reads 4 down to 0, so health falls by 5, one
    /// point about every 1.1 s. There is no lower limit, so health can reach 0 and trigger game
    /// over in Update. The poison effect then stops and the loading screen hides.
    /// </summary>
    public IEnumerator poison_spell()
    {
        poisonTime = 5f;
        takenPoison = false;
        StartCoroutine(bar_anim());

        for (int poisonerTime = 0; poisonerTime <= 6; poisonerTime++)
        {
            poisonTime -= 1;
            if (poisonTime >= 0)
            {
                bloodd.healthCounter--;
                PlayerPrefs.SetFloat("health", bloodd.healthCounter);

                yield return new WaitForSeconds(1f);
            }
            else
            {
                bloodd.poison.Stop();
                eater.loadingScreen.SetActive(false);
                break;
            }
            yield return new WaitForSeconds(.1f);
        }
    }

    /// <summary>
    /// Holds the rotator at the rotation captured at the start, while takenFreeze keeps FixedUpdate
    /// from calling Touch_Aim. freezeTime drops by 0.1 per pass from 3, so about 30 passes run,
    /// each waiting 0.05 s and then 0.1 s, around 4.5 s in all. The first negative value clears the
    /// flags, stops the effect and hides the loading screen, and the bound of 50 passes leaves room
    /// for that final pass.
    /// </summary>
    public IEnumerator freeze_spell()
    {
        freezeTime = 3f;
        Vector3 rotator_pos = rotator.transform.eulerAngles;
        takenFreeze = true;
        StartCoroutine(bar_anim());
        for (int freezerTime = 0; freezerTime <= 50; freezerTime++)
        {

            freezeTime -= .1f;

            if (freezeTime >= 0)
            {
                isButtonController = true;
                // Reapplies the saved angles on each pass, undoing any turn made in between.
                rotator.transform.rotation = Quaternion.Euler(rotator_pos.x, rotator_pos.y, rotator_pos.z);
                yield return new WaitForSeconds(.05f);
            }
            else
            {
                takenFreeze = false;
                bloodd.freeze.Stop();
                eater.loadingScreen.SetActive(false);
                isButtonController = false;
                break;
            }
            yield return new WaitForSeconds(.1f);
        }
        yield return new WaitForSeconds(.2f);
    }

    /// <summary>
    /// Sets move_speed to 5 for about 50 passes of 0.15 s, roughly 7.5 s, while takenChilli stops
    /// FixedUpdate's speed schedule from overriding it. step uses fixedDeltaTime because this
    /// coroutine resumes outside the physics step, where deltaTime is the frame time. On exit step
    /// is set for speed 1, and the next fixed step's schedule normally sets both values from
    /// elapsed time again.
    /// </summary>
    public IEnumerator red_chilli()
    {
        takenChilli = true;
        chilliTime = 5f;
        StartCoroutine(bar_anim());
        for (int chilli_pass = 0; ; chilli_pass++)
        {
            chilliTime -= .1f;

            if (chilliTime >= 0)
            {
                move_speed = 5f;
                step = move_speed * Time.fixedDeltaTime;

                yield return new WaitForSeconds(.05f);
            }
            else
            {
                bloodd.chilly.Stop();
                eater.loadingScreen.SetActive(false);
                takenChilli = false;

                step = 1f * Time.fixedDeltaTime;
                break;
            }
            yield return new WaitForSeconds(.1f);
        }
        yield return new WaitForSeconds(.2f);
    }

    /// <summary>
    /// Keeps takenShield set and the rotator's BoxCollider2D on for about 50 passes of 0.15 s,
    /// roughly 7.5 s. Update sets the same collider from takenShield every frame, and
    /// OnTriggerEnter2D destroys enemies while the flag holds. The final pass clears the flag,
    /// turns the collider off and stops the effect.
    /// </summary>
    public IEnumerator shield()
    {
        shieldTime = 5f;
        takenShield = true;
        StartCoroutine(bar_anim());
        for (int shield_pass = 0; ; shield_pass++)
        {
            shieldTime -= .1f;

            if (shieldTime >= 0)
            {
                rotator.GetComponent<BoxCollider2D>().enabled = true;
                yield return new WaitForSeconds(.05f);
            }
            else
            {
                bloodd.shield.Stop();
                eater.loadingScreen.SetActive(false);
                takenShield = false;

                rotator.GetComponent<BoxCollider2D>().enabled = false;
                break;
            }
            yield return new WaitForSeconds(.1f);
        }
        yield return new WaitForSeconds(.2f);
    }

    /// <summary>
    /// alcoholTime steps through 5, 4, 3, 2, 1 and 0, so six passes run, each aiming once, with or
    /// without Fire1, and then waiting 0.5 s and 1 s, about 9 s in all. The angle is negated, so
    /// the aim mirrors across the horizontal: a pointer straight above turns the object to -90
    /// degrees instead of 90. FixedUpdate skips Touch_Aim while takenAlcohol holds, so between
    /// passes the object keeps its last turn.
    /// </summary>
    public IEnumerator alcohol()
    {
        alcoholTime = 5f;
        takenAlcohol = true;
        StartCoroutine(bar_anim());
        for (int alcohol_pass = 0; ; alcohol_pass++)
        {

            if (alcoholTime >= 0)
            {
                Vector3 pointer_offset = Camera.main.WorldToScreenPoint(transform.position);
                pointer_offset = Input.mousePosition - pointer_offset;
                float ang = -Mathf.Atan2(pointer_offset.y, pointer_offset.x) * Mathf.Rad2Deg - baseAngle;
                transform.rotation = Quaternion.AngleAxis(ang, Vector3.forward);
                alcoholTime -= 1;
                yield return new WaitForSeconds(.5f);
            }
            else
            {
                bloodd.alcohol.Stop();
                eater.loadingScreen.SetActive(false);
                takenAlcohol = false;
                isButtonController = false;
                break;
            }
            yield return new WaitForSeconds(1f);
        }

    }

    public IEnumerator spectacles()
    {
        // Zooms out over 51 steps of 0.05 s: orthographic size goes from 5 to 6.5, score scale
        // from 0.8 to 1.05, and the score parent rises 1 unit. The inner loop then steps back to
        // size 5 and scale 0.8 at 0.01 s per step. Five such passes 1 s apart, then the effect
        // stops.
        float spectacle_time = 5f;
        // The resting y of Empty_movement_parent. Each zoom step raises it by 0.02, and the
        // zoom-back and the final branch set it back.
        float empty_parent_y_movement = 4.452f;
        float score_scale_x = .8f;
        float score_scale_y = .8f;

        StartCoroutine(bar_anim());
        for (int spectacleMode = 0; spectacleMode <= 6; spectacleMode++)
        {
            spectacle_time -= 1;

            if (spectacle_time >= 0)
            {
                float spec_size = 5f;
                for (int zoom_step = 0; zoom_step <= 50; zoom_step++)
                {
                    score.transform.localScale = new Vector3(score_scale_x, score_scale_y, 0);
                    Empty_movement_parent.transform.position = new Vector3(-0.28f, empty_parent_y_movement, -0.0008f);
                    kamera.orthographicSize = spec_size;
                    score_scale_x += .005f;
                    score_scale_y += .005f;
                    empty_parent_y_movement += .02f;
                    spec_size += .03f;

                    if (zoom_step == 50)
                    {
                        for (int zoom_back_step = 0; zoom_back_step <= 50; zoom_back_step++)
                        {
                            score_scale_x -= .005f;
                            score_scale_y -= .005f;
                            spec_size -= .03f;
                            score.transform.localScale = new Vector3(score_scale_x, score_scale_y, 0);
                            kamera.orthographicSize = spec_size;
                            empty_parent_y_movement = 4.452f;
                            Empty_movement_parent.transform.position = new Vector3(-0.28f, empty_parent_y_movement, -0.0008f);
                            yield return new WaitForSeconds(.01f);
                        }

                    }
                    yield return new WaitForSeconds(.05f);

                }
            }
            else
            {
                // After the five passes, position, scale and camera size are set back to their
                // resting values, then the effect stops and the loading screen hides.
                empty_parent_y_movement = 4.452f;
                Empty_movement_parent.transform.position = new Vector3(-0.28f, empty_parent_y_movement, -0.0008f);
                score.transform.localScale = new Vector3(.8f, .8f, 0);
                bloodd.specs.Stop();
                eater.loadingScreen.SetActive(false);
                kamera.orthographicSize = 5;
                break;
            }
            yield return new WaitForSeconds(1f);
        }
    }


    /// <summary>
    /// Handles trigger contacts with this object. During a shield, any object whose name holds
    /// "enemy_" is destroyed outright. Any object whose name holds "BG_", such as the enemyBG_N
    /// backdrops, has its sprite and collider switched off and keeps moving; such names do not
    /// contain "enemy_", so backdrops are never destroyed here.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (takenShield && col.gameObject.name.Contains("enemy_"))
        {
            Destroy(col.gameObject);
        }
        if (col.gameObject.name.Contains("BG_"))
        {
            col.GetComponent<SpriteRenderer>().enabled = false;
            col.GetComponent<PolygonCollider2D>().enabled = false;
        }
    }

    /* Powers Decider Animations */
    public IEnumerator bar_anim()
    {
        // Shows the loading screen and fills the slider over 50 passes of 0.1 s, about 5 s, adding
        // 0.02 each time, so starting from sliderVal 0 it reaches 1. The 51st pass sets sliderVal
        // to 0 and hides the loading screen, while the slider keeps its last value until the next
        // run writes to it. Each spell starts one, and the spell's own end also hides the loading
        // screen.
        eater.loadingScreen.SetActive(true);
        for (int fill_step = 0; fill_step <= 50; fill_step++)
        {
            if (fill_step < 50)
            {
                sliderVal = sliderVal + .02f;
                slider.value = sliderVal;
                yield return new WaitForSeconds(.1f);
            }
            else
            {
                sliderVal = 0;
                eater.loadingScreen.SetActive(false);
                break;

            }

        }
    }

    /*Shaking Portion Starts here*/
    public IEnumerator shake()
    {
        // Jitters kamera for about 0.5 s. Each pass moves it to a random x and y within 0.05 of
        // the origin, keeping z, and sets a random z rotation within 5 degrees. elapsed_time stays
        // 0 while duration shrinks by Time.deltaTime each pass, so the loop ends once the frame
        // times add up to 0.5 s, leaving kamera at x and y 0 with no z rotation.
        float duration = 0.5f;
        float elapsed_time = 0.0f;
        pos = kamera.transform.position;
        Vector3 rot = new Vector3(kamera.transform.rotation.x, kamera.transform.rotation.y, kamera.transform.rotation.z);
        while (elapsed_time < duration)
        {

            xaxis = UnityEngine.Random.Range(-.05f, .05f);
            yaxis = UnityEngine.Random.Range(-.05f, .05f);
            float zrot_change = UnityEngine.Random.Range(-5f, 5f);

            kamera.transform.position = new Vector3(xaxis, yaxis, pos.z);
            kamera.transform.rotation = Quaternion.Euler(rot.x, rot.y, zrot_change);

            duration -= Time.deltaTime;
            yield return new WaitForSeconds(0.01f);
        }
        xaxis = 0f;
        yaxis = 0f;
        zrot = 0;
        kamera.transform.position = new Vector3(xaxis, yaxis, pos.z);
        kamera.transform.rotation = Quaternion.Euler(rot.x, rot.y, zrot);


    }

    /// <summary>
    /// Same as shake with a fifth of the offset (0.01) and a tenth of the roll (0.5 degrees).
    /// OnCollisionEnter2D starts one for each enemy entry it handles.
    /// </summary>
    public IEnumerator small_shake()
    {
        float duration = 0.5f;
        float elapsed_time = 0.0f;
        pos = kamera.transform.position;
        Vector3 rot = new Vector3(kamera.transform.rotation.x, kamera.transform.rotation.y, kamera.transform.rotation.z);
        while (elapsed_time < duration)
        {

            xaxis = UnityEngine.Random.Range(-.01f, .01f);
            yaxis = UnityEngine.Random.Range(-.01f, .01f);
            float zrot_change = UnityEngine.Random.Range(-.5f, .5f);

            kamera.transform.position = new Vector3(xaxis, yaxis, pos.z);
            kamera.transform.rotation = Quaternion.Euler(rot.x, rot.y, zrot_change);

            duration -= Time.deltaTime;
            yield return new WaitForSeconds(0.01f);
        }
        xaxis = 0f;
        yaxis = 0f;
        zrot = 0;
        kamera.transform.position = new Vector3(xaxis, yaxis, pos.z);
        kamera.transform.rotation = Quaternion.Euler(rot.x, rot.y, zrot);
        yield return null;
    }

    /* Background Animation */
    IEnumerator background()
    {
        // Blends the camera background from re toward gre by the shared tim, one 0.0002 step per
        // pass with 120 s of real time between passes, so the wait ignores timeScale. Once tim
        // passes 0.9 it goes back to 0 and this run ends, and runs started on other fixed steps
        // carry on from the reset value.
        for (int i = 0; i <= 50; i++)
        {
            kamera.backgroundColor = Color.Lerp(re, gre, tim);
            tim += 0.0002f;

            if (tim > 0.9f)
            {
                tim = 0;
                break;
            }
            yield return new WaitForSecondsRealtime(120);
        }
        yield return null;
    }

    /// <summary>
    /// Same as background, blending gre toward blu with the same 0.9 limit.
    /// </summary>
    IEnumerator background_2()
    {
        for (int i = 0; i <= 50; i++)
        {
            kamera.backgroundColor = Color.Lerp(gre, blu, tim);
            tim += 0.0002f;

            if (tim > 0.9f)
            {
                tim = 0;
                break;
            }
            yield return new WaitForSecondsRealtime(120);
        }
        yield return null;
    }

    /// <summary>
    /// Blends blu toward pink. This coroutine and the two after it reset tim once it passes 0.7
    /// rather than 0.9.
    /// </summary>
    IEnumerator background_3()
    {
        for (int i = 0; i <= 50; i++)
        {
            kamera.backgroundColor = Color.Lerp(blu, pink, tim);
            tim += 0.0002f;

            if (tim > 0.7f)
            {
                tim = 0;
                break;
            }
            yield return new WaitForSecondsRealtime(120);
        }
        yield return null;
    }

    /// <summary>
    /// Blends pink back toward re, with the 0.7 limit.
    /// </summary>
    IEnumerator background_4()
    {
        for (int i = 0; i <= 50; i++)
        {
            kamera.backgroundColor = Color.Lerp(pink, re, tim);
            tim += 0.0002f;

            if (tim > 0.7f)
            {
                tim = 0;
                break;
            }
            yield return new WaitForSecondsRealtime(120);
        }
        yield return null;
    }

    /// <summary>
    /// Blends re toward yellow, with the 0.7 limit. back_count 4 selects it before the cycle
    /// returns to background.
    /// </summary>
    IEnumerator background_5()
    {
        for (int i = 0; i <= 50; i++)
        {
            kamera.backgroundColor = Color.Lerp(re, yellow, tim);
            tim += 0.0002f;

            if (tim > 0.7f)
            {
                tim = 0;
                break;
            }
            yield return new WaitForSecondsRealtime(120);
        }
        yield return null;
    }

    /* Combo Decider and Animations */
    public void combo_sprites()
    {

        // Shows the combo display for the current com: 1 to 3 show only the count, 4 adds the nice
        // label, 5 and 6 mega, 7 and 8 ultra, and 9 legendary, each with its own tilt and a new
        // combo_anim run. At com 10 no branch matches, so the display stays on with whatever
        // sprites it last had. Above 10 it hides the display and sets com to 0, so the next enemy
        // catch starts again at 1.
        combo_parent.SetActive(true);
        combo_type.SetActive(true);
        // Every call resets combo_type's scale to 0.3 before any animation runs.
        combo_type.transform.localScale = new Vector3(0.3f, 0.3f, 1.0f);

        if (com == 1)
        {
            StartCoroutine(combo_anim());
            combo_parent.GetComponent<SpriteRenderer>().sprite = com_1;
            combo_parent.transform.rotation = Quaternion.Euler(0, 0, 0);
            combo_type.GetComponent<SpriteRenderer>().sprite = null;
        }
        else if (com == 2)
        {
            StartCoroutine(combo_anim());
            combo_parent.GetComponent<SpriteRenderer>().sprite = com_2;
            combo_parent.transform.rotation = Quaternion.Euler(0, 0, -5);
            combo_type.GetComponent<SpriteRenderer>().sprite = null;
        }
        else if (com == 3)
        {
            StartCoroutine(combo_anim());
            combo_parent.GetComponent<SpriteRenderer>().sprite = com_3;
            combo_parent.transform.rotation = Quaternion.Euler(0, 0, 5);
            combo_type.GetComponent<SpriteRenderer>().sprite = null;
        }
        else if (com == 4)
        {
            StartCoroutine(combo_anim());

            combo_parent.GetComponent<SpriteRenderer>().sprite = com_4;
            combo_parent.transform.rotation = Quaternion.Euler(0, 0, 0);
            combo_type.GetComponent<SpriteRenderer>().sprite = nice_combo;

        }
        else if (com == 5)
        {
            StartCoroutine(combo_anim());

            combo_parent.GetComponent<SpriteRenderer>().sprite = com_5;
            combo_parent.transform.rotation = Quaternion.Euler(0, 0, 5);
            combo_type.GetComponent<SpriteRenderer>().sprite = mega_combo;
        }
        else if (com == 6)
        {
            StartCoroutine(combo_anim());

            combo_parent.GetComponent<SpriteRenderer>().sprite = com_6;
            combo_parent.transform.rotation = Quaternion.Euler(0, 0, -5);
            combo_type.GetComponent<SpriteRenderer>().sprite = mega_combo;
        }
        else if (com == 7)
        {
            StartCoroutine(combo_anim());

            combo_parent.GetComponent<SpriteRenderer>().sprite = com_7;
            combo_parent.transform.rotation = Quaternion.Euler(0, 0, 0);
            combo_type.GetComponent<SpriteRenderer>().sprite = ultra_combo;
        }
        else if (com == 8)
        {
            StartCoroutine(combo_anim());

            combo_parent.GetComponent<SpriteRenderer>().sprite = com_8;
            combo_parent.transform.rotation = Quaternion.Euler(0, 0, 5);
            combo_type.GetComponent<SpriteRenderer>().sprite = ultra_combo;
        }
        else if (com == 9)
        {
            StartCoroutine(combo_anim());

            combo_parent.GetComponent<SpriteRenderer>().sprite = com_9;
            combo_parent.transform.rotation = Quaternion.Euler(0, 0, -5);
            combo_type.GetComponent<SpriteRenderer>().sprite = legendary_combo;
        }
        else if (com > 10)
        {
            combo_parent.SetActive(false);
            combo_type.SetActive(false);
            com = 0;
            combo_type_anim.StopPlayback();
            combo_parent_anim.StopPlayback();

        }
    }

    /// <summary>
    /// Picks a new rotator sprite and rebuilds its PolygonCollider2D to the new outline. The roll
    /// covers 0 to 199: rot_1 takes 0 to 10 (11 rolls), rot_20 takes 191 to 199 (9 rolls) and each
    /// other sprite 10. Start calls it when kidss is not 1, and FixedUpdate calls it at each
    /// multiple of 120 in combo_score when kidss is 0.
    /// </summary>
    void StartRotatorSprite_child()
    {
        Destroy(rotator.GetComponent<PolygonCollider2D>());
        rotator_decider = UnityEngine.Random.Range(0, 200);
        if (rotator_decider >= 0 && rotator_decider <= 10)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_1;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 10 && rotator_decider <= 20)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_2;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 20 && rotator_decider <= 30)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_3;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 30 && rotator_decider <= 40)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_4;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 40 && rotator_decider <= 50)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_5;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 50 && rotator_decider <= 60)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_6;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 60 && rotator_decider <= 70)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_7;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 70 && rotator_decider <= 80)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_8;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 80 && rotator_decider <= 90)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_9;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 90 && rotator_decider <= 100)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_10;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 100 && rotator_decider <= 110)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_11;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 110 && rotator_decider <= 120)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_12;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 120 && rotator_decider <= 130)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_13;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 130 && rotator_decider <= 140)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_14;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 140 && rotator_decider <= 150)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_15;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 150 && rotator_decider <= 160)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_16;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 160 && rotator_decider <= 170)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_17;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 170 && rotator_decider <= 180)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_18;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 180 && rotator_decider <= 190)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_19;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 190 && rotator_decider <= 200)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_20;
            rotator.AddComponent<PolygonCollider2D>();
        }
    }

    /// <summary>
    /// Same roll and sprite table as StartRotatorSprite_child. Used when kidss is 1, from Start and
    /// every 60 s in FixedUpdate.
    /// </summary>
    void StartRotatorSprite_legend()
    {
        Destroy(rotator.GetComponent<PolygonCollider2D>());
        rotator_decider = UnityEngine.Random.Range(0, 200);
        if (rotator_decider >= 0 && rotator_decider <= 10)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_1;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 10 && rotator_decider <= 20)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_2;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 20 && rotator_decider <= 30)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_3;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 30 && rotator_decider <= 40)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_4;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 40 && rotator_decider <= 50)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_5;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 50 && rotator_decider <= 60)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_6;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 60 && rotator_decider <= 70)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_7;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 70 && rotator_decider <= 80)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_8;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 80 && rotator_decider <= 90)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_9;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 90 && rotator_decider <= 100)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_10;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 100 && rotator_decider <= 110)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_11;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 110 && rotator_decider <= 120)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_12;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 120 && rotator_decider <= 130)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_13;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 130 && rotator_decider <= 140)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_14;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 140 && rotator_decider <= 150)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_15;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 150 && rotator_decider <= 160)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_16;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 160 && rotator_decider <= 170)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_17;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 170 && rotator_decider <= 180)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_18;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 180 && rotator_decider <= 190)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_19;
            rotator.AddComponent<PolygonCollider2D>();
        }
        else if (rotator_decider > 190 && rotator_decider <= 200)
        {
            rotator.GetComponent<SpriteRenderer>().sprite = rot_20;
            rotator.AddComponent<PolygonCollider2D>();
        }
    }

    /*This function deals with combo animation */
    IEnumerator combo_anim()
    {
        // Holds both combo animator bools true for six passes of 0.4 s, about 2.4 s, then sets
        // them false. Quick successive catches start overlapping runs, and the first run to finish
        // sets the bools false while later runs set them true again on their next pass.
        for (int hit_pass = 0; hit_pass <= 5; hit_pass++)
        {
            combo_parent_anim.SetBool("combo_hit_parent", true);
            combo_type_anim.SetBool("combo_hit", true);
            yield return new WaitForSeconds(0.4f);
        }
        combo_parent_anim.SetBool("combo_hit_parent", false);
        combo_type_anim.SetBool("combo_hit", false);
        yield return null;
    }

    /// <summary>
    /// Plays the ready-set-go prompt with the blur at 2 for passes 0 to 3, drops the blur to 0 on
    /// pass 3, then hides the prompt for passes 4 to 6. At 1 s per pass the run lasts about 7 s,
    /// and the blur clears after about 3 s.
    /// </summary>
    IEnumerator ready_set_anim()
    {
        for (int num = 0; num <= 6; num++)
        {
            if (num <= 3)
            {
                bloodd.blurEffect_Value.SetFloat("_Size", 2f);
                ready_set_go.Play("ready_set_go");
                ready_set_go_parent.SetActive(true);
                if (num == 3)
                {
                    bloodd.blurEffect_Value.SetFloat("_Size", 0f);
                }
            }
            else
            {
                bloodd.blurEffect_Value.SetFloat("_Size", 0f);
                ready_set_go.StopPlayback();
                ready_set_go_parent.SetActive(false);
            }
            yield return new WaitForSeconds(1f);
        }
    }

}
