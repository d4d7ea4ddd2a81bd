using UnityEngine;

public class BulletSound : MonoBehaviour
{
    public AudioSource _bulletSound;
    public float _multiplier = 1;
     

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Pitch follows time scale: timeScale 0.5 with multiplier 1 gives pitch 0.5.
        _bulletSound.pitch = _multiplier * Time.timeScale;
    }

    void OnDisable()
    {
        _bulletSound.Stop();
    }
}
