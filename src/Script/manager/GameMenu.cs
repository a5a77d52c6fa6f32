/*
 * Declares an empty Unity component; its constructor does no setup.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour {



    public GameMenu()
    {
    }
}
