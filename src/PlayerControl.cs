/*
 * Drives the player each frame from keyboard input and shared state. It reads damage and death
 * from HealthBar, aiming from WeaponControl, pickup from PickupSystem and stamina from StaminaBar,
 * then picks an animation, switches the footstep sounds, and turns and moves the Player object.
 * Damage and death play their animations and make the body kinematic with its collider off. Only
 * when the player is alive, not aiming and not damaged does it restore physics and handle
 * movement.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerControl : MonoBehaviour
{
    public GameObject Player;

    public bool isMoving;
    public bool isRunning;
    public bool Backward;
    public bool isInjured;
    public bool isIdle;
    public bool turnBack;

    float horizontalMove;
    float verticalMove;
    /// <summary>
    /// Stops a held Shift+S from turning the player more than once. ResetFlip allows the turn again
    /// one second later.
    /// </summary>
    private bool isFacingRight = true;

    public int RotateSpeed;
    public int MoveSpeed;
    public int RunningSpeed;
    public int Runcost;
    Animator animator;
    public AudioSource Stepgrass;
    public AudioSource Rungrass;
    public AudioSource getDamge;
    public GameObject Blood;
    public static PlayerControl instance;
    private void Awake(){
        instance = this;
    }
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        // Shift together with S means turn around, not run backward, so running is cleared here.
        if(Input.GetKey(KeyCode.LeftShift) && Input.GetKey("s")){
            turnBack = true;
            isRunning = false;
        }else{
            turnBack = false;
        }

        if(turnBack){

           if(isFacingRight == true){
                // Turns the Player object 180 degrees about the vertical axis.
                Player.transform.Rotate(0,180,0);
                isFacingRight = !isFacingRight;
                Invoke("ResetFlip",1f);
            }
        }
        
        //Run
        if(Input.GetKey(KeyCode.LeftShift) && StaminaBar.instance.CurrentStamina > 0  && !Backward){
            isRunning = true;
        }else{
            isRunning = false;
        }

        //Get Damage
        if(HealthBar.instance.GetDamage == true){
            animator.Play("GetDamage");
            // A kinematic body with its collider off is no longer pushed by physics while hurt or
            // dead.
            colliderOff();
            Blood.SetActive(true);
            getDamge.enabled = true;
             Stop();
        }
        //Death 
        if(HealthBar.instance.isDeath == true){
            animator.Play("Death");
            colliderOff();
        }

        //move
        if(HealthBar.instance.isDeath == false && WeaponControl.instance.isAiming == false && HealthBar.instance.GetDamage == false){
            colliderOn();
            Blood.SetActive(false);
            getDamge.enabled = false;
            //pickup item
            if(PickupSystem.instance.IsPickup == true){
                animator.Play("Pickup");
                Stop();
                // DelayPickup clears IsPickup after two seconds, and movement stays blocked until
                // then.
                Invoke("DelayPickup",2f);
            }
            //move
            if(PickupSystem.instance.IsPickup == false){
                if (Input.GetButton("Horizontal") || Input.GetButton("Vertical")){
                    isMoving = true;
                    //backward
                    if(Input.GetKey("s") && !isInjured){
                        WalkGrass();
                        Backward = true;
                        animator.Play("WalkBack");
                    }else{
                        Backward = false;
                        if(!isRunning && !isInjured){
                            animator.Play("Walk");
                            WalkGrass();
                        }else if(!isInjured){
                            // Reached only when running and not injured. It spends Runcost on
                            // every frame, so Runcost 2 at 60 frames per second drains 120 stamina
                            // each second.
                            RunGrass();
                            animator.Play("Run");
                            StaminaBar.instance.UseStamina(Runcost);
                        }
                        
                    }

                    //injured backward
                    if(Input.GetKey("s") && isInjured){
                        // The injured animations are chosen after the normal ones, and the
                        // uninjured branches above skip injured players.
                        WalkGrass();
                        animator.Play("WalkBack_Injured");
                    //injured walk
                    }else if(isInjured == true && isMoving == true){
                        WalkGrass();
                        animator.Play("Walk_Injured");
                    }
                    
                    if(!isRunning || Backward || isInjured) {
                        // With a Vertical axis of 1, deltaTime 0.02 and MoveSpeed 5, the player
                        // moves 0.1 units this frame. Running uses RunningSpeed instead.
                        verticalMove = Input.GetAxis("Vertical") * Time.deltaTime * MoveSpeed;
                    }
                    if(isRunning && !Backward && !isInjured){
                        verticalMove = Input.GetAxis("Vertical") * Time.deltaTime * RunningSpeed;
                    }
                    // Horizontal input turns the player rather than stepping sideways, and
                    // Translate then moves along the new local forward axis.
                    horizontalMove = Input.GetAxis("Horizontal") * Time.deltaTime * RotateSpeed;
                    Player.transform.Rotate(0, horizontalMove,0);
                    Player.transform.Translate(0, 0, verticalMove);
                }else{
                    isMoving = false;
                    // isIdle is set only on this no-input branch and is cleared at the end of the
                    // block, so the idle animations play only on frames with no movement keys.
                    isIdle = true;
                    Stop();
                }

                if(isIdle == true && isInjured == false){
                    isMoving = false;
                    animator.Play("Idle");
                }

                if(isInjured == true && isIdle == true){
                    isMoving = false;
                    animator.Play("Idle_Injured");
                }
            isIdle = false;
            }
         }  
    }
    public void DelayPickup(){
        PickupSystem.instance.IsPickup = false;
    }
    public void ResetFlip(){
        isFacingRight = true;
    }
    
    public void WalkGrass(){
        Stepgrass.enabled = true;
        Rungrass.enabled = false;
    }
    public void RunGrass(){
        Stepgrass.enabled = false;
        Rungrass.enabled = true;
    }
    public void Stop(){
        Stepgrass.enabled = false;
        Rungrass.enabled = false;
    }
   public void colliderOff(){
        // Both helpers act on this object's own Rigidbody and BoxCollider, not on the Player
        // field's.
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<BoxCollider>().enabled = false;
    }
    public void colliderOn(){
        GetComponent<Rigidbody>().isKinematic = false;
        GetComponent<BoxCollider>().enabled = true;
    }
}
