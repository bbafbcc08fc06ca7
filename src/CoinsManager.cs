using UnityEngine;
using UnityEngine.UI;

public class CoinsManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnEnable()
    {
        // The string must match the Disable method name.
        Invoke("Disable", 8);
    }

    void OnDisable()
    {
        // Drops any pending timer, so each enable gets a full eight seconds.
        CancelInvoke();
    }

    void Disable()
    {
        gameObject.SetActive(false);
    }

    private void OnTriggerEnter(Collider collider)
    {
        

    }
}
