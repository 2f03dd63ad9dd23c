using UnityEngine;

[System.Serializable]
public class Colliders : MonoBehaviour
{
    public TodoSonido p1_cont;

    /// <summary>
    /// Holds the clip that was in sonidos[0] at Start, before any zone has swapped it.
    /// OnTriggerExit casts it back to AudioClip to undo a swap.
    /// </summary>
    object son_orig;
    object son_nue;

    public void Start()
    {
        son_orig = p1_cont.GetComponent<TodoSonido>().sonidos[0];
    }

    /// <summary>
    /// The object name picks the clip: Atico uses slot 3, both stair colliders use slot 2, and
    /// Patio uses slot 4 at pitch 0.7. Any other name plays nothing on entry.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            switch (gameObject.name)
            {
                case "Atico":
                    p1_cont.GetComponent<TodoSonido>().sonidos[0] = p1_cont.GetComponent<TodoSonido>().sonidos[3];
                    p1_cont.GetComponent<Player_Control>().audio1.clip = p1_cont.GetComponent<TodoSonido>().sonidos[0];
                    p1_cont.GetComponent<Player_Control>().audio1.pitch = 1.2f;
                    p1_cont.GetComponent<Player_Control>().audio1.Play();
                    break;
                case "Stair_col1":
                    p1_cont.GetComponent<TodoSonido>().sonidos[0] = p1_cont.GetComponent<TodoSonido>().sonidos[2];
                    p1_cont.GetComponent<Player_Control>().audio1.clip = p1_cont.GetComponent<TodoSonido>().sonidos[0];
                    p1_cont.GetComponent<Player_Control>().audio1.pitch = 1.2f;
                    p1_cont.GetComponent<Player_Control>().audio1.Play();
                    break;
                case "Stair_col2":
                    p1_cont.GetComponent<TodoSonido>().sonidos[0] = p1_cont.GetComponent<TodoSonido>().sonidos[2];
                    p1_cont.GetComponent<Player_Control>().audio1.clip = p1_cont.GetComponent<TodoSonido>().sonidos[0];
                    p1_cont.GetComponent<Player_Control>().audio1.pitch = 1.2f;
                    p1_cont.GetComponent<Player_Control>().audio1.Play();
                    break;
                case "Patio":
                    p1_cont.GetComponent<TodoSonido>().sonidos[0] = p1_cont.GetComponent<TodoSonido>().sonidos[4];
                    p1_cont.GetComponent<Player_Control>().audio1.clip = p1_cont.GetComponent<TodoSonido>().sonidos[0];
                    p1_cont.GetComponent<Player_Control>().audio1.pitch = 0.7f;
                    p1_cont.GetComponent<Player_Control>().audio1.Play();
                    break;
            }
        }
    }

    /// <summary>
    /// This runs for any object name, so even an unlisted zone restores slot 0 and restarts audio1
    /// at pitch 1.2 when the player leaves.
    /// </summary>
    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            p1_cont.GetComponent<TodoSonido>().sonidos[0] = (AudioClip)son_orig;
            p1_cont.GetComponent<Player_Control>().audio1.clip = p1_cont.GetComponent<TodoSonido>().sonidos[0];
            p1_cont.GetComponent<Player_Control>().audio1.pitch = 1.2f;
            p1_cont.GetComponent<Player_Control>().audio1.Play();
        }
    }
}
