/*
 * Keeps itself across scene loads and, except on Amazon builds, starts the Tapstream SDK with a
 * default config.
 */
using UnityEngine;

public class TapStreamManager : MonoBehaviour
{

    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    // Use this for initialization
    void Start()
    {
        if (!Constants.isAmazonBuild)
        {
            Tapstream.Config config = new Tapstream.Config();
            Tapstream.Create("Brilaro", "YOUR_TAPSTREAM_SDK_SECRET", config);
        }
    }

}
