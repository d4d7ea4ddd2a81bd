using UnityEngine;

public class HoopScript : MonoBehaviour {

  public GameObject nextPoint;
	// Use this for initialization
	void Start () {


	}

	// Update is called once per frame
	void Update () {

	
	}

  void OnTriggerEnter(Collider other)
  {
    if (other.gameObject.tag.Equals("Player"))
    {
      if (SoundManager.GetInstance())
      {
        SoundManager.GetInstance().Play(SoundManager.Sound.CHECKPOINT);
      }
      // Hands the checkpoint on: the next hoop appears and this hoop hides, so it triggers only
      // once.
      nextPoint.SetActive(true);
      gameObject.SetActive(false);
    }

  }
}
