/*
 * Drives a 2D truck that is either steered by the player or run as an opponent, as chosen by
 * controlss. Awake caches the body and the wheel colliders and leaves the truck paused, so
 * FixedUpdate moves nothing until PauseExit is called. FixedUpdate also does nothing while a fail,
 * level complete or crash page is shown. The player branch reads touch or keyboard input, burns
 * fuel, and drives the engine audio pitch and exhaust effects. The opponent branch follows the
 * OpponentPath layer by raycasts and sets its velocity directly. Crash sets a flag that halts
 * player control and schedules ExploidTruck, which breaks the wheels loose as 3D rigid bodies.
 */
using UnityEngine;
using System.Collections.Generic;

public class TruckController : MonoBehaviour
{
		/// <summary>
		/// Set in Awake only for the player-controlled truck, giving other code one static
		/// reference to it.
		/// </summary>
		public static TruckController player;
		
		/// <summary>
		/// Fuel runs up to 100; RefillFuel caps it at 100, and FixedUpdate stops player control
		/// once it reaches 0 or below.
		/// </summary>
		private float fuel = 100f;
		
	
		public CONTROLS controlss;
		private Rigidbody2D rb;
		private CircleCollider2D bkcol;
		private CircleCollider2D frcol;
		/// <summary>
		/// Read fresh each physics step and zeroed at the end of that step, so input never carries
		/// over between steps.
		/// </summary>
		private float forwardMul;
		public float TiltingMul;
		
		private MobileControls mc;

	
		[Header ("Player Properties")]
		public int Acceleration = 150;
		[Header ("Opponent Properties")]
		public float MaxSpeed = 10f;
		public float MinSpeed;
		/// <summary>
		/// Opponent speed that grows by 0.5 per grounded step up to MaxSpeed and drops back to
		/// MinSpeed when the path is close ahead.
		/// </summary>
		private float aispeed;
		
		[Header ("Effects")]
		public ParticleSystem fireEff1;
		public ParticleSystem fireEff2;
		public ParticleSystem DustEff;
		private bool _iscrashed;
	
		private bool _paused ;

        public GameObject exp;

    public AudioSource idleAudio;
    public AudioSource accelAudio;
	
		private List<GameObject> wheels;
	
		/// <summary>
		/// Counts consecutive physics steps in which the opponent is not moving right; reaching 51
		/// triggers a reset.
		/// </summary>
		private int autocounter;
    public bool isEnableFireEffect = true;
	
		void Awake()
		{
				rb = GetComponent<Rigidbody2D> ();
				bkcol = transform.FindChild ("BackWheel").GetComponent<CircleCollider2D> ();
				frcol = transform.FindChild ("FrontWheel").GetComponent<CircleCollider2D> ();
		
				// A scene without MobileControls logs an error below, and every use of mc is
				// skipped.
				if (controlss == CONTROLS.player) {
						mc = FindObjectOfType<MobileControls> ();
						if (mc != null) {
								mc.HideOutofFuelUI ();
								mc.SetPlayerFuelGUI(fuel);
						}
						player = this;
				
						if (mc == null) {
								Debug.LogError ("Mobile Controls Not Found");
						}
				}

                // Starting paused keeps the truck still until PauseExit is called.
                Pause() ;
		}

    private float pitch;
    /// <summary>
    /// Runs after Awake on each enable and adds two new AudioSources to the player truck every
    /// time. Only the acceleration loop starts here, and only when sound is not muted; FixedUpdate
    /// starts the idle loop later.
    /// </summary>
    private void OnEnable()
    {
        if (controlss == CONTROLS.player) {  
            accelAudio = this.gameObject.AddComponent<AudioSource>();
            accelAudio.loop = true;
             accelAudio.playOnAwake= true;
             accelAudio.clip = SoundManager.obj.source2clips[1];
             accelAudio.volume = 1;
             if (!SoundManager.ismutesound)
                 accelAudio.Play();

             
            idleAudio = this.gameObject.AddComponent<AudioSource>();
            idleAudio.loop = true;
            idleAudio.playOnAwake = true;
           idleAudio.clip = SoundManager.obj.source2clips[0];
           idleAudio.volume = 1;
        }
    }

    public void stopAllSounds()
    {
        if (idleAudio)
        {
            idleAudio.Stop();
        }
        if (accelAudio)
        {
            accelAudio.Stop();
        }
        Debug.Log("-->> stop AllVehicle Sounds");
    }

    /// <summary>
    /// Returns early when sound is muted, so a muted game never restarts the loops.
    /// </summary>
    public void playAllSounds()
    {
        if (SoundManager.ismutesound)
        {
            return;
        }

        if (idleAudio)
        {
            idleAudio.Play();
        }
        if (accelAudio)
        {
            accelAudio.Play();
        }
        Debug.Log("-->> playAll AllVehicle Sounds");
    }

    /// <summary>
    /// Spawns an explosion 2 units below the truck, destroys it after 3 seconds, removes the wheel
    /// joint on this object and pushes the body upward. Each object named wheel in the hierarchy is
    /// then detached and given a 3D MeshCollider and Rigidbody with a random upward force and spin,
    /// so the wheels fly off on their own.
    /// </summary>
    public void ExploidTruck()
    {
		
		
        GameObject ex = Instantiate(exp, transform.position - new Vector3(0,2,0), Quaternion.identity);
        Destroy(ex, 3f);
		
		
        Destroy(GetComponent<WheelJoint2D>());
        rb.AddForceAtPosition(new Vector2(20, 20000), new Vector2(transform.position.x, transform.position.y - 300));
        wheels = new List<GameObject>();
        GetWheels(this.gameObject);
        for (int i = 0; i < wheels.Count; i++)
        {
            wheels[i].AddComponent<MeshCollider>();
            wheels[i].transform.parent = null;
            wheels[i].AddComponent<Rigidbody>();
            wheels[i].GetComponent<Rigidbody>().AddForce((new Vector3(Random.Range(-1f, 1f), 1f, Random.Range(-1f, 1f)) * 500f));
            wheels[i].GetComponent<Rigidbody>().AddTorque((new Vector3(Random.Range(-1f, 1f), 1f, Random.Range(-1f, 1f)) * 300f));
        }

    }
	
    /// <summary>
    /// Depth-first search that checks the object itself and then all its descendants; the wheels
    /// list must exist before the first call.
    /// </summary>
    void GetWheels(GameObject g)
    {
        if (g.name == "wheel")
        {
            wheels.Add(g);
        }
        for (int i = 0; i < g.transform.childCount; i++)
        {
            GetWheels(g.transform.GetChild(i).gameObject);
        }
    }
	
		/// <summary>
		/// Also freezes rotation of the body the back wheel collider is attached to, so a paused
		/// truck does not rotate.
		/// </summary>
		public void Pause ()
		{
				_paused  = true;
				if (fireEff1) {
						fireEff1.gameObject.SetActive (false);
				}
				if (fireEff2) {
						fireEff2.gameObject.SetActive (false);
				}
				bkcol.attachedRigidbody.freezeRotation = true;
		}
	   public void FinishRace()
		{
				// Velocity is cleared first so the truck stops in place as it is paused.
				rb.velocity = Vector2.zero;
				Pause ();
		}
		public void PauseExit ()
		{
				_paused  = false;
				bkcol.attachedRigidbody.freezeRotation = false;
		}

		public void Crash ()
		{
			_iscrashed = true;
			// Invoked by name after 0.2 seconds, so renaming ExploidTruck breaks the explosion.
			Invoke("ExploidTruck", 0.2f);
			CamFollower.obj.StopCam();
		}
		public void RefillFuel()
		{
			// Adds 40 and clips the total to 100, e.g. 75 becomes 100 and 30 becomes 70.
			fuel +=40f;
			if(fuel>100f){
				fuel = 100f;
			}
		}

    /// <summary>
    /// True only when a UIManager exists and its fail, level complete or crash page is active;
    /// FixedUpdate then skips all control.
    /// </summary>
    bool anyPageActive()
    {
        return UIManager.Instance && (UIManager.Instance.Fail.activeSelf
                                             || UIManager.Instance.LevelComplete.activeSelf
                                             || UIManager.Instance.Crash.activeSelf);
    }

    Vector3[] aip = new Vector3[2];
    private float currentSpeed;
    void FixedUpdate ()
        {
               
				if (_paused  || anyPageActive()) {
						return;
				}
				if (controlss == CONTROLS.auto) {
						// Two probes start 5 units above the truck and 5 units to its left or
						// right, and look 50 units down for the opponent path; their hit points
						// are kept in aip.
						Vector3 A = transform.position + new Vector3 (-5, 5, 0);
						Vector3 B = transform.position + new Vector3 (5, 5, 0);
						RaycastHit2D frontBoundHit = Physics2D.Raycast (A, Vector3.down, 50f, 1 << LayerMask.NameToLayer ("OpponentPath"));
						RaycastHit2D backBoundHit = Physics2D.Raycast (B, Vector3.down, 50f, 1 << LayerMask.NameToLayer ("OpponentPath"));
                    
						// A 7-unit ray along the truck's facing; hitting the path ahead resets the
						// speed to MinSpeed.
						RaycastHit2D bndHit = Physics2D.Raycast (transform.position, transform.right, 7, 1 << LayerMask.NameToLayer ("OpponentPath"));
                  
                    
						if (frontBoundHit.collider != null) {
								Vector3 hitPoint = frontBoundHit.point;
								hitPoint.z = A.z;
								aip [0] = hitPoint;
						}
						if (backBoundHit.collider != null) {
								Vector3 hitPoint = backBoundHit.point;
								hitPoint.z = B.z;
								aip [1] = hitPoint;
						}
						if (bndHit.collider) {
								aispeed = MinSpeed;
						}
						if (frontBoundHit.collider != null) {
								// Starts just beyond the back wheel's rim so the short ray does
								// not begin inside that wheel's own collider; speed builds only
								// when ground lies within 0.2 units.
								Vector3 aitouch = bkcol.transform.position - transform.up * (bkcol.radius + 0.05f);
							
								RaycastHit2D wheelhit = Physics2D.Raycast (aitouch, -transform.up, 0.2f);
							
								if (wheelhit.collider != null) {
										aispeed += 0.5f;
										aispeed = Mathf.Clamp (aispeed, 0f, MaxSpeed);
										// Velocity is set outright rather than added as a force,
										// so the opponent moves at exactly aispeed along its
										// facing.
										rb.velocity = transform.right * aispeed;
								}

						}

                    
						// Angles between 60 and 100 degrees get torque against the tilt, in
						// proportion to speed; angles between 270 and 340 get the opposite torque.
						if (transform.eulerAngles.z > 60 && transform.eulerAngles.z < 100) {
								rb.AddTorque (-rb.velocity.magnitude * 10);
						}
						if (transform.eulerAngles.z > 270 && transform.eulerAngles.z < 340) {
								rb.AddTorque (rb.velocity.magnitude * 10);
						}
                      
						// After more than 50 consecutive steps with rightward speed at or below
						// 0.01, the opponent is set upright and lifted 3 units; any faster step
						// resets the count.
						if ((rb.velocity.x) <= 0.01f) {
								autocounter++;
								if (autocounter > 50) {
										print ("Opponent RESSETTED");
									
										transform.eulerAngles = Vector3.zero;
										transform.position += new Vector3 (0, 3, 0);
										autocounter = 0;
								}
                        
						} else {
								autocounter = 0;
						}
				} else if (controlss == CONTROLS.player) {
						// When out of fuel or crashed, the effects and inputs are cleared and the
						// step ends. Only running dry before the player finishes shows the
						// out-of-fuel UI and pauses the truck.
						if (fuel <= 0f || _iscrashed) {
								
										if (fireEff1.gameObject.activeInHierarchy) {
												fireEff1.gameObject.SetActive (false);
												fireEff2.gameObject.SetActive (false);
										}
										forwardMul = 0f;
										TiltingMul = 0f;
							
							if(fuel<=0 && !GameManager.PlayerFinished){
                                if (mc != null)
                                    mc.ShowOutofFuelUI();
								_paused   = true;
							}
								
									return;
								
						}

						Vector3 backA = bkcol.transform.position - transform.up * (bkcol.radius + 0.05f);
						RaycastHit2D backWheelonGrnd = Physics2D.Raycast (backA, -transform.up, 0.2f);
						Vector3 frontA = frcol.transform.position - transform.up * (frcol.radius + 0.05f);
						RaycastHit2D frontWheelonGrnd = Physics2D.Raycast (frontA, -transform.up, 0.2f);
                     
						// While the mouse or a touch is held, values come from the mobile
						// controls; otherwise the keyboard axes are used.
						if (Input.GetMouseButton (0)) {
								if (mc != null) {
										forwardMul = mc.GetAcc ();
										TiltingMul = mc.GetLean ();
								}



						} else {
								forwardMul = Input.GetAxis ("Vertical");
								TiltingMul = Input.GetAxis ("Horizontal");
						}
                    
						// Drive force and fuel burn apply only while the back wheel touches
						// ground. Fuel drops by 0.07 per unit of input in either direction. Input
						// above -0.05 and up to 0.05 costs a further 0.005. So full throttle costs
						// 0.07 per step, and no input still costs 0.005.
						if (backWheelonGrnd.collider != null) {
								rb.AddForce (transform.right * forwardMul * Acceleration);
								if (forwardMul > 0) {
										fuel -= forwardMul * 0.07f;
										if (forwardMul <= 0.05) {
												fuel -= 0.005f;
										}
                            
										if (mc != null)
												mc.SetPlayerFuelGUI (fuel);
								} else {
										fuel -= forwardMul * -0.07f;     
										if (forwardMul > -0.05) {
												fuel -= 0.005f;
										}
										if (mc != null)
												mc.SetPlayerFuelGUI (fuel);
								}
								if (rb.velocity.magnitude > 5) {
										
										// Above speed 5 the dust grows with speed, e.g. speed 8
										// gives an emission rate of 160; slower movement keeps a
										// steady 15.
										DustEff.emissionRate = rb.velocity.magnitude * 20;
								} else {
										DustEff.emissionRate = 15f;
								}
						} else {
						
								// In the air, throttle spins the back wheel's own body instead of
								// pushing the truck.
								bkcol.transform.GetComponent<Rigidbody2D> ().AddTorque (100f * -forwardMul);
						}



				// Pitch is a fifth of speed, capped at 1 and cut to 0 below 0.3. For example,
				// speed 3 gives 0.6, speed 10 gives 1 and speed 1 gives 0. The idle loop stops
				// once pitch is above 0, and it resumes below speed 1.5 when sound is not muted.
				currentSpeed = rb.velocity.magnitude*0.2f;
				pitch = currentSpeed;
					if (pitch > 1) {
						pitch = 1;
					} else if (pitch < 0.3) {
						pitch = 0;
					}

					accelAudio.pitch = pitch;

					if (pitch > 0 && idleAudio.isPlaying) {
						idleAudio.Stop ();
					} else if (!idleAudio.isPlaying) {
						if (rb.velocity.magnitude < 1.5 && !SoundManager.ismutesound) {
							idleAudio.Play ();
						}
					}
						if (forwardMul > 0 && isEnableFireEffect) {
								fireEff1.gameObject.SetActive(true);
								fireEff2.gameObject.SetActive(true);
						} else {
                        
								fireEff1.gameObject.SetActive (false);
								fireEff2.gameObject.SetActive (false);
						}

						// Lean only turns the truck while at least one wheel is off the ground.
						if (backWheelonGrnd.collider == null || frontWheelonGrnd.collider == null) {
								rb.angularVelocity -= TiltingMul * 15;
						}
                   
						// Damps velocity by 1% each step, so speed decays when there is no drive
						// force.
						rb.velocity = rb.velocity * 0.99f;
						
						TiltingMul = 0;
						forwardMul = 0;

						
				
				}
        
		}
}

public enum CONTROLS { player, auto }
