/*
 * Reports whether each key has been taken by checking, every frame, whether its key object still
 * exists. The door triggers read the two flags.
 */
using UnityEngine;

public class KeySystem : MonoBehaviour
{
    public GameObject KeyBedroom;
    public bool keyItemBedroom;

    public GameObject KeySecondFloor;
    public bool keyItemSecondFloor;

    public static KeySystem instance;
    private void Awake(){
        instance = this;
    }
    void Start()
    {
        
    }

    void Update()
    {
        // A destroyed Unity object compares equal to null, so the flag turns true once the key
        // object is destroyed.
        if(KeyBedroom == null){
            Debug.Log("destroy");
            keyItemBedroom = true;
        }else{
            keyItemBedroom = false;
        }

        if(KeySecondFloor == null){
            Debug.Log("destroy");
            keyItemSecondFloor = true;
        }else{
            keyItemSecondFloor = false;
        }
    }
}
