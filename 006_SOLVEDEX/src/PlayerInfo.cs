using SOLVEDEX.Controllers;
using SOLVEDEX.Data;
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
