using UnityEngine;
using UnityEngine.UI;

public class EpisodePanelData : MonoBehaviour {



	public int EpiNum;
	public Text Title;
	public GameObject ActivePanel;
	public GameObject InActivePanel;
	public Sprite[] _EpisodeImages;
	public Image ActiveImage;
	public Image InactiveImage;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// episode is 1-based, so episode 1 uses _EpisodeImages[0]. The array needs at least episode sprites.
	/// </summary>
	public void initialize(int episode)
	{
		EpiNum=episode;
		Title.text="EPISODE "+episode;
		ActiveImage.sprite=_EpisodeImages[episode-1];
		InactiveImage.sprite=_EpisodeImages[episode-1];
	}
	public void UnlockEpisode()
	{
		InActivePanel.SetActive (false);
		ActivePanel.SetActive (true);
	}
}
