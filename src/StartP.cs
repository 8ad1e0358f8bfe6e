using UnityEngine;

public class StartP : MonoBehaviour
{
    private Animator animator;


    public GameObject Player;
    public GameObject PlayerAnim;
    public GameObject CamStart;
    public GameObject ToCam;
    public GameObject uii;
    void Start()
    {    animator = GetComponent<Animator>();       
        Player.SetActive(false);
        ToCam.SetActive(false);  
        uii.SetActive(false);
        Invoke("gameStart",9.5f);
        Invoke("UIfade",10f);
    }
    private void Update(){
        // Requests the Start state on every frame for as long as this object stays active.
        animator.Play("Start");
    }
    public void gameStart(){
        Player.SetActive(true);
        CamStart.SetActive(false);
        PlayerAnim.SetActive(false);
        ToCam.SetActive(true);
    }
    public void UIfade(){
        uii.SetActive(true);
    }
}
