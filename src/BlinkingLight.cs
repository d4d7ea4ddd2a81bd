/*
 * Toggles the Light on this object on and off forever, once every blinkTime seconds, from a
 * coroutine started in Start. Each time the light comes back on, LightSound plays at the object's
 * position if one is assigned.
 */
using System.Collections;
using UnityEngine;
public class BlinkingLight : MonoBehaviour
{
    private Light _bullet_light;
    public AudioClip LightSound;
    public float blinkTime = 0.1f;
    void Start()
    {
        _bullet_light = gameObject.GetComponent<Light>();
        StartCoroutine(LightOnOff());
    }

    void Update()
    {
    }

    private IEnumerator LightOnOff()
    {
        while (true)
        {
            yield return new WaitForSeconds(blinkTime);

            if (_bullet_light.enabled == true)
            {
                _bullet_light.enabled = false;
            }
            else
            {
                _bullet_light.enabled = true;
                if(LightSound)
                    AudioSource.PlayClipAtPoint(LightSound,transform.position);
            }
        }        
    }
}
