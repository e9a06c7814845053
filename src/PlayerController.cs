/*
 * Each frame this reads touch or the Jump button, adds lift while it is held, plays one random
 * clip per press, applies gravity and hands the step to PlayerPhysics.Move, whose grounded flag is
 * read on the next frame.
 */
using UnityEngine;

[RequireComponent( typeof(PlayerPhysics) )]
public class PlayerController : MonoBehaviour {
	
	private Animator anim;
	private Vector2 amountToMove;
	private PlayerPhysics myPhysics;
	private GameManager theGameManager;


	private float jumpHeight = 15;
	private float gravity = 60;
	private float lift = 1.5f;

	public AudioClip[] fartSounds;

	private AudioClip fartSound;
	private bool playingFart = false;
	
	void Start () {
		anim = GetComponent<Animator>();
		myPhysics = GetComponent<PlayerPhysics>();
		theGameManager = GameObject.FindWithTag("MainCamera").GetComponent<GameManager>();
	}
	
	void Update () 
	{
		if (myPhysics.grounded)
		{
			// Clearing vertical speed on the ground keeps gravity from building up while standing.
			amountToMove.y=0;

		}
		if (Input.touchCount > 0 || Input.GetButton("Jump"))
		{

						if (myPhysics.grounded && OnJump != null)	
								OnJump();
			amountToMove.y = amountToMove.y + lift;
			anim.SetBool("farting",true);
			if (!playingFart)	{
				playingFart = true;

				fartSound = fartSounds[Random.Range(0,fartSounds.Length)];
				Debug.Log (fartSound);
				audio.PlayOneShot(fartSound);
				
				
				}

		} else{ 
				anim.SetBool("farting",false);
		if (playingFart)	{
			playingFart = false;
			audio.Stop();
				
				
		}
		}
		// At 60 fps gravity removes 1 per frame while lift adds 1.5, so holding the input rises.
		amountToMove.y -= gravity*Time.deltaTime;
		
		myPhysics.Move(amountToMove*Time.deltaTime);
	}
	
	public delegate void PlayerControllerBroadcaster ();
    public static event PlayerControllerBroadcaster OnJump;
}
