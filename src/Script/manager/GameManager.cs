/*
 * Declares a Unity component with no fields or callbacks, so attaching it changes no behavior.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    public GameManager()
    {
    }

    
}
