/*
 * Sets default W/A/D keys. Only the first instance marks itself created, stays alive across scene
 * loads and loads build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class userSettings : MonoBehaviour
{
    public KeyCode kcJump;
    public KeyCode kcLeft;
    public KeyCode kcRight;

    public static bool isCreated;

    // Start is called before the first frame update
    void Start()
    {
        kcJump = KeyCode.W;
        kcLeft = KeyCode.A;
        kcRight = KeyCode.D;


        if (!isCreated)
        {
            isCreated = true;
            DontDestroyOnLoad(gameObject);

            SceneManager.LoadScene(0);
        }
        
    }
}
