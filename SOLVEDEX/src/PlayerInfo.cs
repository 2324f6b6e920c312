/*
 * A Unity component whose Start and Update hooks are empty, so it does nothing per frame.
 */
using UnityEngine;

public class PlayerInfo : MonoBehaviour
{
    
    void Start()
    {
    
    }
    
    private void Update()
    {
   
    }


  
}
