/*
 * Drives the player's eater character: it picks the character's sprite at startup, keeps it pinned
 * at the origin, and reacts to 2D collisions. Collisions are sorted by the other object's name.
 * "powerup_" objects play a particle effect and start a coroutine from the shared
 * eater_mainScript. "health_" objects raise healthCounter by 5, and "enemy_" objects lower it by 5
 * and start a shake. After each change the value is written to PlayerPrefs under "health" and
 * health_sprites swaps the bar image. Start stops every effect and builds the sprite and collider
 * before the first collision arrives.
 */
using UnityEngine;

public class eater_eaterScript : MonoBehaviour
{
    public GameObject eater_sprite;

    public GameObject loadingScreen;

    /// <summary>
    /// Range only limits the Inspector slider. At run time the value moves in steps of 5, and
    /// health_sprites only reacts to exact multiples of 5 from 5 to 100.
    /// </summary>
    [Range(0, 100)]
    public float healthCounter;
    public eater_mainScript mainScript;

    public Material blurEffect_Value;

    public ParticleSystem poison, freeze, specs, chilly, heal, alcohol, shield, pow, splash, puff, kaboom, boom, bang, crash;
    /// <summary>
    /// Last roll made by StartCharacterSprite. It is 1–50 or 51–100 depending on "kidss", and each
    /// block of ten picks one sprite.
    /// </summary>
    public int character_decider;
    public Sprite char_1, char_2, char_3, char_4, char_5, char_6, char_7, char_8, char_9, char_10;
    public GameObject health_parent;
    GameObject health_parent2;
    public Sprite health_1, health_2, health_3, health_4, health_5, health_6, health_7, health_8, health_9, health_10, health_11, health_12, health_13, health_14, health_15, health_16, health_17, health_18, health_19, health_20;
    public int m;

    public AudioSource enemy, powerup, health;

    /// <summary>
    /// Set true while StartCharacterSprite swaps the sprite and collider. It is set back to false
    /// only after a new collider has been added.
    /// </summary>
    public bool changing_character_sprite;


    // Start is called before the first frame update
    void Start()
    {


        // Every effect starts stopped, so nothing plays at scene load. Each one plays later only
        // on its matching collision.
        boom.Stop();
        pow.Stop();
        splash.Stop();
        puff.Stop();
        kaboom.Stop();
        boom.Stop();
        bang.Stop();
        crash.Stop();
        poison.Stop();
        freeze.Stop();
        shield.Stop();
        specs.Stop();
        chilly.Stop();
        heal.Stop();
        alcohol.Stop();

        // Clears any blur left on the material by setting its "_Size" property to zero.
        blurEffect_Value.SetFloat("_Size", 0f);

        // Builds the character and its collider first, then draws the bar from the Inspector's
        // starting healthCounter.
        StartCharacterSprite();
        health_sprites();

        // Hidden once setup is done. Any powerup pickup shows it again.
        loadingScreen.SetActive(false);

        // Seeds the stored "health" value with the starting level, so PlayerPrefs holds the
        // current health from the first frame.
        PlayerPrefs.SetFloat("health", healthCounter);

    }

    // Update is called once per frame
    void Update()
    {

        // Forcing the position back to the origin every frame cancels any movement from collision
        // responses.
        transform.position = new Vector3(0f, 0f, 0f);
        health_sprites();

        // Resets the sprite's rotation each frame, undoing any spin picked up from contacts.
        eater_sprite.transform.rotation = Quaternion.Euler(0, 0, 0);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {

        // Background pieces touched by the trigger are deactivated, and their renderer and
        // collider are switched off as well.
        if (collision.gameObject.name.Contains("BG_"))
        {

            collision.gameObject.SetActive(false);
            collision.GetComponent<SpriteRenderer>().enabled = false;
            collision.GetComponent<PolygonCollider2D>().enabled = false;
        }
    }

    private void OnCollisionEnter2D(Collision2D eaterColObj)
    {


        // Integer Random.Range excludes its maximum, so this gives 0–6, one value per hit effect
        // in the enemy branch.
        int hit_effect = Random.Range(0, 7);

        // The spell is chosen by the powerup sprite's name, tested in order "_1" to "_8". The
        // first match wins, so a sprite named "item_3" starts the freeze spell.
        if (eaterColObj.gameObject.name.Contains("powerup_"))
        {
            loadingScreen.SetActive(true);
            if (eaterColObj.gameObject.GetComponent<SpriteRenderer>().sprite.name.Contains("_1"))
            {
                heal.Play();
                // The coroutine runs on this component, so it stops if this object is disabled or
                // destroyed.
                StartCoroutine(mainScript.heal_spell());
            }

            else if (eaterColObj.gameObject.GetComponent<SpriteRenderer>().sprite.name.Contains("_2"))
            {
                poison.Play();

                StartCoroutine(mainScript.poison_spell());
            }

            else if (eaterColObj.gameObject.GetComponent<SpriteRenderer>().sprite.name.Contains("_3"))
            {
                freeze.Play();

                StartCoroutine(mainScript.freeze_spell());
            }

            else if (eaterColObj.gameObject.GetComponent<SpriteRenderer>().sprite.name.Contains("_4"))
            {
                chilly.Play();
                StartCoroutine(mainScript.red_chilli());
            }

            else if (eaterColObj.gameObject.GetComponent<SpriteRenderer>().sprite.name.Contains("_5"))
            {
                shield.Play();

                StartCoroutine(mainScript.shield());
            }

            else if (eaterColObj.gameObject.GetComponent<SpriteRenderer>().sprite.name.Contains("_6"))
            {
                alcohol.Play();
                StartCoroutine(mainScript.alcohol());
            }
            else if (eaterColObj.gameObject.GetComponent<SpriteRenderer>().sprite.name.Contains("_7"))
            {
                specs.Play();

                StartCoroutine(mainScript.spectacles());
            }

            else if (eaterColObj.gameObject.GetComponent<SpriteRenderer>().sprite.name.Contains("_8"))
            {

                // Gives 1–7, mapped to the same seven spells as "_1" to "_7", so an "_8" powerup
                // is a random pick among them.
                int random_spell = Random.Range(1, 8);

                if (random_spell == 1)
                {
                    heal.Play();
                    StartCoroutine(mainScript.heal_spell());
                }

                else if (random_spell == 2)
                {
                    poison.Play();

                    StartCoroutine(mainScript.poison_spell());
                }

                else if (random_spell == 3)
                {
                    freeze.Play();

                    StartCoroutine(mainScript.freeze_spell());
                }

                else if (random_spell == 4)
                {
                    chilly.Play();
                    StartCoroutine(mainScript.red_chilli());
                }

                else if (random_spell == 5)
                {
                    shield.Play();

                    StartCoroutine(mainScript.shield());
                }

                else if (random_spell == 6)
                {
                    alcohol.Play();
                    StartCoroutine(mainScript.alcohol());
                }
                else if (random_spell == 7)
                {
                    specs.Play();

                    StartCoroutine(mainScript.spectacles());
                }
            }

            // The pickup is hidden and its collider turned off rather than destroyed, so it cannot
            // be eaten a second time.
            eaterColObj.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            eaterColObj.gameObject.GetComponent<PolygonCollider2D>().enabled = false;

        }


        // A health pickup plays its sound, disappears, and adds 5 to healthCounter, for example 40
        // → 45.
        if (eaterColObj.gameObject.name.Contains("health_"))
        {
            health.Play();


            eaterColObj.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            eaterColObj.gameObject.GetComponent<PolygonCollider2D>().enabled = false;

            // Held at 100, the top of the Range and of the bar's sprites.
            healthCounter = Mathf.Min(healthCounter + 5f, 100f);

            PlayerPrefs.SetFloat("health", healthCounter);

            health_sprites();
        }

        // An enemy hit plays the hit sound and one of seven bursts chosen by hit_effect. It then
        // shakes the view and costs 5 health.
        if (eaterColObj.gameObject.name.Contains("enemy_"))
        {
            enemy.Play();

            if (hit_effect == 0)
            {
                // Moving the particle system to the enemy makes the burst appear at the point of
                // impact rather than where the system sits.
                boom.transform.position = eaterColObj.transform.position;
                boom.Play();
            }

            else if (hit_effect == 1)
            {
                pow.transform.position = eaterColObj.transform.position;
                pow.Play();
            }

            else if (hit_effect == 2)
            {
                kaboom.transform.position = eaterColObj.transform.position;
                kaboom.Play();
            }

            else if (hit_effect == 3)
            {
                splash.transform.position = eaterColObj.transform.position;
                splash.Play();
            }

            else if (hit_effect == 4)
            {
                bang.transform.position = eaterColObj.transform.position;
                bang.Play();
            }

            else if (hit_effect == 5)
            {
                puff.transform.position = eaterColObj.transform.position;
                puff.Play();
            }

            else if (hit_effect == 6)
            {
                crash.transform.position = eaterColObj.transform.position;
                crash.Play();
            }


            StartCoroutine(mainScript.shake());
            eaterColObj.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            eaterColObj.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
            // Each hit costs 5. For example 20 → 15, after which health_sprites shows health_3.
            healthCounter -= 5f;

            PlayerPrefs.SetFloat("health", healthCounter);
            health_sprites();
        }

        // This second powerup check plays the pickup sound after the spell branch above has
        // already run.
        if (eaterColObj.gameObject.name.Contains("powerup_"))
        {
            powerup.Play();
            eaterColObj.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            eaterColObj.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
        }

    }




    /// <summary>
    /// Removes the current PolygonCollider2D, sets the new sprite, then adds a fresh
    /// PolygonCollider2D. Unity shapes a newly added polygon collider from the sprite's outline, so
    /// the hit area matches the chosen character.
    /// </summary>
    public void StartCharacterSprite()
    {

        changing_character_sprite = true;

        Destroy(eater_sprite.GetComponent<PolygonCollider2D>());
        // GetInt returns 0 for a missing key, so without a stored value the first set
        // char_1–char_5 is used. With "kidss" set to any value other than 0 or 1, no sprite or
        // collider is set and changing_character_sprite stays true.
        if (PlayerPrefs.GetInt("kidss") == 0)
        {


            // Gives 1–50, so each of the five sprites has a one-in-five chance. For example, 27
            // falls in 21–30 and picks char_3.
            character_decider = Random.Range(1, 51);

            if (character_decider > 0 && character_decider <= 10)
            {
                eater_sprite.GetComponent<SpriteRenderer>().sprite = char_1;
                eater_sprite.AddComponent<PolygonCollider2D>();
                changing_character_sprite = false;
            }
            else if (character_decider > 10 && character_decider <= 20)
            {
                eater_sprite.GetComponent<SpriteRenderer>().sprite = char_2;
                eater_sprite.AddComponent<PolygonCollider2D>();
                changing_character_sprite = false;
            }
            else if (character_decider > 20 && character_decider <= 30)
            {
                eater_sprite.GetComponent<SpriteRenderer>().sprite = char_3;
                eater_sprite.AddComponent<PolygonCollider2D>();
                changing_character_sprite = false;
            }
            else if (character_decider > 30 && character_decider <= 40)
            {
                eater_sprite.GetComponent<SpriteRenderer>().sprite = char_4;
                eater_sprite.AddComponent<PolygonCollider2D>();
                changing_character_sprite = false;
            }
            else if (character_decider > 40 && character_decider <= 50)
            {
                eater_sprite.GetComponent<SpriteRenderer>().sprite = char_5;
                eater_sprite.AddComponent<PolygonCollider2D>();
                changing_character_sprite = false;
            }
        }


        else if (PlayerPrefs.GetInt("kidss") == 1)
        {



            // Gives 51–100, matched against five blocks of ten. For example, 64 falls in 61–70 and
            // picks char_7.
            character_decider = Random.Range(51, 101);

            if (character_decider > 50 && character_decider <= 60)
            {
                eater_sprite.GetComponent<SpriteRenderer>().sprite = char_6;
                eater_sprite.AddComponent<PolygonCollider2D>();
                changing_character_sprite = false;
            }
            else if (character_decider > 60 && character_decider <= 70)
            {
                eater_sprite.GetComponent<SpriteRenderer>().sprite = char_7;
                eater_sprite.AddComponent<PolygonCollider2D>();
                changing_character_sprite = false;
            }
            else if (character_decider > 70 && character_decider <= 80)
            {
                eater_sprite.GetComponent<SpriteRenderer>().sprite = char_8;
                eater_sprite.AddComponent<PolygonCollider2D>();
                changing_character_sprite = false;
            }
            else if (character_decider > 80 && character_decider <= 90)
            {
                eater_sprite.GetComponent<SpriteRenderer>().sprite = char_9;
                eater_sprite.AddComponent<PolygonCollider2D>();
                changing_character_sprite = false;
            }
            else if (character_decider > 90 && character_decider <= 100)
            {
                eater_sprite.GetComponent<SpriteRenderer>().sprite = char_10;
                eater_sprite.AddComponent<PolygonCollider2D>();
                changing_character_sprite = false;
            }
        }
    }




    /// <summary>
    /// Maps healthCounter = 5n to sprite health_n, so 35 shows health_7 and 100 shows health_20.
    /// The comparisons are exact float equality, which holds because health only changes in steps
    /// of 5. Any other value, including 0 or less, matches no branch and leaves the current bar
    /// image in place.
    /// </summary>
    public void health_sprites()
    {

        if (healthCounter == 5f)
        {
            // Renames the health_1 sprite to "health" followed by m before showing it.
            health_1.name = "health" + m;
            health_parent.GetComponent<SpriteRenderer>().sprite = health_1;
        }

        else if (healthCounter == 10f)
        {
            health_parent.GetComponent<SpriteRenderer>().sprite = health_2;

        }

        else if (healthCounter == 15f)
        {
            health_parent.GetComponent<SpriteRenderer>().sprite = health_3;

        }

        else if (healthCounter == 20f)
        {
            health_parent.GetComponent<SpriteRenderer>().sprite = health_4;

        }

        else if (healthCounter == 25f)
        {
            health_parent.GetComponent<SpriteRenderer>().sprite = health_5;

        }

        else if (healthCounter == 30f)
        {
            health_parent.GetComponent<SpriteRenderer>().sprite = health_6;

        }

        else if (healthCounter == 35f)
        {
            health_parent.GetComponent<SpriteRenderer>().sprite = health_7;

        }

        else if (healthCounter == 40f)
        {
            health_parent.GetComponent<SpriteRenderer>().sprite = health_8;

        }

        else if (healthCounter == 45f)
        {
            health_parent.GetComponent<SpriteRenderer>().sprite = health_9;

        }

        else if (healthCounter == 50f)
        {
            health_parent.GetComponent<SpriteRenderer>().sprite = health_10;

        }

        else if (healthCounter == 55f)
        {
            health_parent.GetComponent<SpriteRenderer>().sprite = health_11;

        }

        else if (healthCounter == 60f)
        {
            health_parent.GetComponent<SpriteRenderer>().sprite = health_12;

        }

        else if (healthCounter == 65f)
        {
            health_parent.GetComponent<SpriteRenderer>().sprite = health_13;

        }

        else if (healthCounter == 70f)
        {
            health_parent.GetComponent<SpriteRenderer>().sprite = health_14;

        }

        else if (healthCounter == 75f)
        {
            health_parent.GetComponent<SpriteRenderer>().sprite = health_15;

        }

        else if (healthCounter == 80f)
        {
            health_parent.GetComponent<SpriteRenderer>().sprite = health_16;

        }

        else if (healthCounter == 85f)
        {
            health_parent.GetComponent<SpriteRenderer>().sprite = health_17;

        }

        else if (healthCounter == 90f)
        {
            health_parent.GetComponent<SpriteRenderer>().sprite = health_18;

        }

        else if (healthCounter == 95f)
        {
            health_parent.GetComponent<SpriteRenderer>().sprite = health_19;

        }


        else if (healthCounter == 100f)
        {
            // 100 is the highest value a health pickup can reach, so this branch shows the full
            // bar.
            health_parent.GetComponent<SpriteRenderer>().sprite = health_20;
        }

    }

}
