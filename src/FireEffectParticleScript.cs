/*
 * Moves a pooled fire effect forward at movementSpeed while shrinking it to zero over recycleTime,
 * then recycles it. fire picks the texture by index, sets the heading and starts both the movement
 * coroutine and the scale tween.
 */
using UnityEngine;
using System.Collections;

public class FireEffectParticleScript : MonoBehaviour
{
    public float recycleTime;
    public float movementSpeed;
    public Material currentMaterial;
    public Texture[] fireTextures;

    public void fire(Vector3 angle, int matId)
    {
        currentMaterial.mainTexture = fireTextures[matId];
        transform.eulerAngles = angle;
        StartCoroutine(fireCoroutine());
        // The scale is reset here because the tween leaves an instance at zero scale.
        transform.localScale = Vector3.one;
        LeanTween.scale(gameObject, Vector3.zero, recycleTime).setOnComplete(OnScaleComplete);
    }

    void OnScaleComplete()
    {
        this.Recycle();
    }

    IEnumerator fireCoroutine()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            transform.position += transform.forward * movementSpeed * Time.deltaTime;
            yield return Methods._sync(this);
        }
    }
}
