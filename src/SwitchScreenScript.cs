/*
 * Acts as a loading screen: it marks the current scene as loading, frees unused assets, starts
 * loading the scene named in Target and cycles a dotted Loading label.
 */
using UnityEngine;
using System.Collections;

public class SwitchScreenScript : MonoBehaviour
{
    /// <summary>
    /// Set this before the loading scene opens; the default is Menu.
    /// </summary>
    public static string Target = "Menu";
    public TextMesh loading;
    void Start()
    {
        Constants.Current_Scene = Constants.Android_Scene.LOADING;

        Resources.UnloadUnusedAssets();
        Application.LoadLevelAsync(Target);

        StartCoroutine(LoadingAnim());

    }

  

    private IEnumerator LoadingAnim()
    {
        while (true)
        {
            loading.text = "Loading.";
            yield return new WaitForSeconds(1);
            loading.text = "Loading..";
            yield return new WaitForSeconds(1);
            loading.text = "Loading...";
            yield return new WaitForSeconds(1);


        }

      
    }

}
