/*
 * Destroys the rock once no camera renders it, and destroys any Bonus-tagged object that enters
 * its trigger.
 */
using UnityEngine;

public class RockController : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnBecameInvisible ()		{
		Destroy (gameObject);
	}

    void OnTriggerEnter2D(Collider2D collider)
    {
      
        if (collider.gameObject.CompareTag("Bonus"))
        {
            DestroyCoin(collider);
        }
    }

    private void DestroyCoin(Collider2D coinCollider)
    {
            if (coinCollider.gameObject != null)

        {
                Destroy(coinCollider.gameObject);
        }
    }


}
