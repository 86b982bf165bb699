using UnityEngine;

public class DestroySelf : MonoBehaviour {
	
    private float timer = 0;
    public float destroyTime = 0.2f;
	
	// Update is called once per frame
	void Update () {
        // Uses scaled time, so while timeScale is 0 the object is never destroyed.
        timer += Time.deltaTime;

        if (timer >= destroyTime)
        {
            Destroy(this.gameObject);
        }
	}
}
