/*
 * Spins a disc from one-finger touch input and plays scratch clips while the finger drags. Each
 * Update counts down delay, then MovingDisc turns the touch into sign, moveSpeed and isMoving and
 * rotates the transform, and ScratchSound reads those fields to pick a clip. While a finger is
 * down the AudioListener is paused, and Start lets the one-shot source ignore that pause so
 * scratch clips still sound.
 */
using UnityEngine;

public class Scratch : MonoBehaviour {
    public float speed;
    public float moveSpeed;
    /// <summary>
    /// Seconds left before ScratchSound may act again.
    /// </summary>
    float delay;
    float spd;
    public int sign;
    /// <summary>
    /// lastSign and lastLastSign remember earlier drag directions so ScratchSound can tell a
    /// reversal from a continued drag; lastLastSign starts at 0.
    /// </summary>
    int lastSign;
    int lastLastSign;
    public bool isMoving;
    public Touch signTouch;
    string direction;
    string lastDireciton;
    void Start()
    {
        SoundPlayer.Instance.oneShotSoundsSource.ignoreListenerPause = true;
        moveSpeed = 1;
        sign = 1;
        lastSign = 1;
    }

    void Update()
    {
        if (delay > 0)
        {
            delay -= Time.deltaTime;
        }
        MovingDisc();
        ScratchSound();
    }

    public void ScratchSound()
    {
        if (isMoving == true)
        {
            if (delay <= 0)
            {
                // Example from Start: sign 1, lastSign 1 and lastLastSign 0 fall to the last
                // branch, which only sets lastLastSign and waits 1 s; if the drag continues, the
                // middle branch then plays clip 0 every 0.3 s, while a reversal plays at once.
                if (sign == 1)
                {
                    if (lastSign != sign)
                    {
                        lastSign = sign;
                        SoundPlayer.Instance.PlaySound(GameScript.Instance.scratchSounds[0]);
                        delay = 0.3f;
                    }
                    else if (lastLastSign == lastSign && sign == lastSign)
                    {
                        SoundPlayer.Instance.PlaySound(GameScript.Instance.scratchSounds[0]);
                        delay = 0.3f;
                    }
                    else if (lastSign == sign)
                    {
                        lastLastSign = sign;
                        delay = 1f;
                    }
                }
                else if (sign == -1)
                {
                    // Same flow for the other direction with clip 2, except the silent wait is 0.3
                    // s, not 1 s.
                    if (lastSign != sign)
                    {
                        lastSign = sign;
                        SoundPlayer.Instance.PlaySound(GameScript.Instance.scratchSounds[2]);
                        delay = 0.3f;
                    }
                    else if (lastLastSign == lastSign && sign == lastSign)
                    {
                        SoundPlayer.Instance.PlaySound(GameScript.Instance.scratchSounds[2]);
                        delay = 0.3f;
                    }
                    else if (lastSign == sign)
                    {
                        lastLastSign = sign;
                        delay = 0.3f;
                    }
                }
            }
            
        }
    }

    void MovingDisc()
    {
        foreach (Touch touch in Input.touches)
        {
            // Only a lone touch drives the disc; with two or more fingers the fields keep their
            // last values.
            if (Input.touches.Length == 1)
            {
                if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved)
                {
                    isMoving = true;
                    signTouch = touch;
                    CalculateSign();
                    float deltaMagnitude = touch.deltaPosition.magnitude;
                    // Pixels per second scaled by 0.005: 10 px in a 0.02 s frame gives 500, so
                    // moveSpeed 2.5.
                    spd = deltaMagnitude / Time.deltaTime;
                    moveSpeed = spd * 0.005f;
                    AudioListener.pause = true;
                }

                else if (touch.phase == TouchPhase.Stationary)
                {
                    isMoving = false;
                    sign = 0;
                    moveSpeed = 0;
                    AudioListener.pause = true;
                }

                else if (touch.phase == TouchPhase.Ended)
                {
                    // Lifting the finger restores the idle spin (sign 1, moveSpeed 1) and resumes
                    // audio.
                    isMoving = false;
                    moveSpeed = 1;
                    sign = 1;
                    AudioListener.pause = false;
                }
            }
        }

        // Runs every frame, so the disc turns even untouched: speed 100, sign 1, moveSpeed 1 and a
        // 0.02 s frame give rotateVal -2 and an angle of -4.
        float rotateVal = -sign * speed * moveSpeed * Time.deltaTime;
        transform.RotateAround(Vector3.forward, 2.0f * rotateVal);
    }

    /// <summary>
    /// movedY is position.y plus deltaPosition.y, so the test depends only on vertical movement.
    /// Moving down or not at all gives 1 on the right half and -1 on the left; moving up flips
    /// both.
    /// </summary>
    void CalculateSign()
    {
        float movedY = signTouch.position.y + signTouch.deltaPosition.y;
        if (signTouch.position.x - Screen.width / 2 > 0)
        {
            if (signTouch.position.y >= movedY)
            {
                sign = 1;
            }
            else
            {
                sign = -1;
            }
        }
        else
        {
            if (signTouch.position.y >= movedY)
            {
                sign = -1;
            }
            else
            {
                sign = 1;
            }
        }
    }
}
