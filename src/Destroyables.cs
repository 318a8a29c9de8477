/*
 * Blows up an object after a random 0.5 to 1.5 second delay once it is hit while moving faster
 * than 5 units per second, then removes it two seconds later.
 */
using UnityEngine;

public class Destroyables : MonoBehaviour

{  
    bool _destroyed = false;
    Rigidbody2D rb;
	// Use this for initialization
	void Start () {
        rb = GetComponent<Rigidbody2D>();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnCollisionEnter2D(Collision2D col)
    {
        if (GameManager.obj==null)
        {
            return;}
        
        if (rb!=null){
            if (rb.velocity.magnitude>5){
                Invoke("Blast", Random.Range(0.5f, 1.5f));
                // Clearing rb stops later hits from scheduling a second blast.
                rb = null;
            }
        }
    }
    void Blast()
    {
            GameObject ps = Instantiate(GameManager.obj.boxblasteffect, transform.position, Quaternion.identity);
            Destroy(ps, 2);
			GetComponent<MeshRenderer>().enabled=false;
			GetComponent<BoxCollider2D>().enabled=false;
			Destroy(gameObject,2);            
    }
}
