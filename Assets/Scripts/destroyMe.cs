/*
 * Turns on the attached audio when the stored sound setting is on, mutes it while the shared pause
 * flag is set, and destroys the object 20 seconds after Start.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class destroyMe : MonoBehaviour
{
    public virtual void Start()
    {
        // Audio is enabled only while the sound setting is on.
        if (PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
        {
            audio.enabled = true;
        }

        Destroy(gameObject, 20f);
    }

    public virtual void Update()
    {
        // Checked every frame, so clearing the pause flag brings the sound back.
        if (PlayerRotation22222.isPause == true)
        {
            audio.mute = true;
        }
        else if (PlayerRotation22222.isPause == false)
        {
            audio.mute = false;
        }
    }

}
