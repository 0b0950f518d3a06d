/*
 * Every 0.3 seconds, picks the animations for the Animation components in bullsAnimtion and for
 * two character Animators. The choice depends on the static buttons.tractorOn flag and on the
 * speed of the RCCCarControllerV2 on the same object. Without the tractor, character 0 is shown
 * and walks or idles in step with the animals. With the tractor, character 1 is shown in an
 * axe-holding pose, while the animals still follow the speed. ploughOn is set in Start but is not
 * read in this code.
 */
using UnityEngine;
using APPTUTTi;

public class AnimationCharacters : MonoBehaviour
{
    
    public Animation[] bullsAnimtion;

    public Animator[] characterAnimator;

    public bool ploughOn;


    // Use this for initialization
    void Start()
    {
        // The first call happens at once, and later calls come every 0.3 s rather than every
        // frame.
        InvokeRepeating("UpdateAnimations", 0, 0.3f);

        ploughOn = true;


    }

    void UpdateAnimations()
    {

        if (!buttons.tractorOn)
        {

            // Only one of the two characters is active at a time. Which one depends on whether the
            // tractor is on.
            characterAnimator[0].GetComponent<Animator>().gameObject.SetActive(true);
            characterAnimator[1].GetComponent<Animator>().gameObject.SetActive(false);

            for (int i = 0; i < bullsAnimtion.Length; i++)
            {
                // A speed of exactly 5 matches neither branch, so every animation keeps its last
                // state. If bullsAnimtion is empty, the Walk and Idle bools of character 0 are
                // never updated.
                if (this.gameObject.GetComponent<RCCCarControllerV2>().speed > 5)
                {

                    bullsAnimtion[i].GetComponent<Animation>().CrossFade("Walk", .5f);
                    characterAnimator[0].GetComponent<Animator>().SetBool("Walk", true);
                    characterAnimator[0].GetComponent<Animator>().SetBool("Idle", false);


                }

                else if (this.gameObject.GetComponent<RCCCarControllerV2>().speed < 5)
                {
                    characterAnimator[0].GetComponent<Animator>().SetBool("Idle", true);
                    characterAnimator[0].GetComponent<Animator>().SetBool("Walk", false);
                    bullsAnimtion[i].GetComponent<Animation>().CrossFade("loopIdle", .5f);


                }


            }
        }

        else if (buttons.tractorOn)
        {
            for (int i = 0; i < bullsAnimtion.Length; i++)
            {
                if (this.gameObject.GetComponent<RCCCarControllerV2>().speed > 5)
                {

                    bullsAnimtion[i].GetComponent<Animation>().CrossFade("Walk", .5f);



                }


                else if (this.gameObject.GetComponent<RCCCarControllerV2>().speed < 5)
                {


                    bullsAnimtion[i].GetComponent<Animation>().CrossFade("loopIdle", .5f);
                }

            }
            // These calls sit after the loop, so the characters are swapped on every tick, however
            // many animals there are.
            characterAnimator[0].GetComponent<Animator>().gameObject.SetActive(false);
            characterAnimator[1].GetComponent<Animator>().gameObject.SetActive(true);

            // Idle and Walk are cleared so that AxeHold is the only bool that is set on character
            // 1.
            characterAnimator[1].GetComponent<Animator>().SetBool("Idle", false);
            characterAnimator[1].GetComponent<Animator>().SetBool("Walk", false);
            characterAnimator[1].GetComponent<Animator>().SetBool("AxeHold", true);

        }

    }


}
