using UnityEngine;
using UnityEngine.SceneManagement;

public class quitbutton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Quit()
    {
        // Loads main without calling PlayerPrefs.Save first.
        SceneManager.LoadScene("main");
    }
}
