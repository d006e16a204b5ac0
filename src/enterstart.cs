using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Goes to the "start" scene as soon as this scene begins.
/// </summary>
public class enterstart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        SceneManager.LoadScene("start");
        Destroy(this);
    }
}
