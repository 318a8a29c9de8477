/*
 * Keeps the camera a fixed distance and direction from a point two units ahead of the back wheel
 * of the truck on layer 8, and aims at that point each frame. Init measures that offset once.
 * Continue finds the wheels again without measuring again. StopCam freezes the camera until Init
 * or Continue runs.
 */
using UnityEngine;

public class CamFollower : MonoBehaviour {


	public Transform fw,bw;
	Vector3 inicamdir;
	float inidist;
    public static CamFollower obj;
    bool stopped;
    Camera cc;
    float vel;
    void Awake()
    {
        cc = GetComponent<Camera>();
        obj = this;
        

    }

    void Start () {
        // Init runs here only if a front wheel was already assigned; otherwise it has to be called
        // later.
        if (fw != null)
        {
            Init();
        }
    }
    public void Init() {
        TruckController[] trucs= FindObjectsOfType<TruckController>();
        for (int i=0;i<trucs.Length;i++)
        {
            // If more than one truck is on layer 8, the last one found wins.
            if (trucs[i].gameObject.layer == 8)
            {
                fw = trucs[i].transform.FindChild("FrontWheel");
                bw = trucs[i].transform.FindChild("BackWheel");
            }
        }
        
        Vector3 carfacedir = (fw.position - bw.position).normalized;
        Vector3 targetpoint = bw.position + carfacedir * 2;
        inicamdir = (targetpoint - transform.position).normalized;
		inidist = Vector3.Distance(targetpoint,transform.position);
		// This rebuilds the current position exactly, so Init stores the offset without moving the
		// camera.
		transform.position = targetpoint-inicamdir*inidist;
        vel=transform.position.x;
        stopped = false;
	}
    public void Continue()
    {
        TruckController[] trucs = FindObjectsOfType<TruckController>();
        for (int i = 0; i < trucs.Length; i++)
        {
            if (trucs[i].gameObject.layer == 8)
            {
                fw = trucs[i].transform.FindChild("FrontWheel");
                bw = trucs[i].transform.FindChild("BackWheel");
            }
        }
        stopped = false;
    }
    public void StopCam()
    {
        
        stopped = true; 
    }

	void Update()
	
	{   if (!fw || !bw)
        {
            return;
        }
        if (stopped)
        {
            return;
        }
        Vector3 carfacedir = (fw.position - bw.position).normalized;
        Vector3 targetpoint = bw.position + carfacedir * 2;
        	
		transform.position = targetpoint-inicamdir*inidist;
		transform.LookAt(targetpoint);
	}
}
