/*
 * Counts colliders tagged "SudoEnemy" entering this trigger. Each one is hidden and replaced by
 * the next entry of EnemiesToload, which is shown and told to panic.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
public class TheifLoaderOnCar : MonoBehaviour {

    public GameObject[] EnemiesToload;
    public CarAIControl TheifCar;
    public TheifCarChaseStart policeCar;
    public float speedOfCar;
    int count = 1;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {

        if(other.tag== "SudoEnemy")
        {
            // count starts at 1, so with three entries the third arrival switches on the thief car
            // and starts the chase. That arrival is still swapped in by the lines below.
            if(count == EnemiesToload.Length)
            {
                TheifCar.isCarOn = true;
                policeCar.StartCarChase();
                gameObject.SetActive(false);
            }
            other.gameObject.SetActive(false);
            EnemiesToload[count - 1].SetActive(true);
            EnemiesToload[count - 1].GetComponent<PrisonerBehaviour>().Panic();
            count++;
        }
    }
}
