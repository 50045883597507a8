using UnityEngine;

/// <summary>
/// Parents itself under the shared bullet list so all spawned objects sit under one parent.
/// </summary>
public class Particles : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        //parent all the game object that being instantiate
        this.transform.parent = PlayerControllerScript.bulletList.transform;
        // The particle removes itself one second after spawning, so effects never pile up under
        // the shared bullet parent.
        Destroy(this.gameObject, 1f);
    }

    // Update is called once per frame;
    void Update()
    {

    }
}
