/*
 * Turns a disc from touch input and bends the looping song's pitch to match the spin. Each Update,
 * SoundEffect reads the touches into sign, moveSpeed and isMoving, the transform rotates by the
 * result, and the loop source's pitch follows that rotation while isMoving holds.
 */
using UnityEngine;

public class SongEffect : MonoBehaviour {
    public float speed;
    public float moveSpeed;
    float spd;
    int sign;
    public bool isMoving;
    public Touch signTouch;
    
    void Start()
    {
        moveSpeed = 1;
        sign = 1;
    }

    void SoundEffect()
    {
        // Every touch is processed, so with several fingers the last one in the array sets the
        // fields.
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved)
            {
                isMoving = true;
                signTouch = touch;
                CalculateSign();
                float deltaMagnitude = touch.deltaPosition.magnitude;
                spd = deltaMagnitude / Time.deltaTime;
                moveSpeed = spd * 0.005f;
            }
            
            else if (touch.phase == TouchPhase.Stationary)
            {
                // A held finger keeps isMoving true with moveSpeed 0, so the pitch drops to 0.
                isMoving = true;
                moveSpeed = 0;
            }

            else if(touch.phase==TouchPhase.Ended)
            {
                isMoving = false;
                moveSpeed = 1;
                sign = 1;
            }
        }
    }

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

    void Update()
    {
        SoundEffect();
        float rotateVal = -sign * speed * moveSpeed * Time.deltaTime;
        transform.RotateAround(Vector3.forward, 2.0f * rotateVal);
        if (isMoving)
        {
            // Reduces to sign times speed times moveSpeed: sign 1, speed 2, moveSpeed 0.5 give
            // pitch 1; sign -1 gives a negative pitch.
            SoundPlayer.Instance.loopSoundSource.pitch = -rotateVal / Time.deltaTime;
        }
        else
        {
            SoundPlayer.Instance.loopSoundSource.pitch = 1;
            SoundPlayer.Instance.loopSoundSource.volume = 1;
        }
    }
}
