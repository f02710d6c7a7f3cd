/*
 * Toggles a static pause flag on each Escape press and then, every frame, shows either the pause
 * button or the pause dialog. When ispause is true the button is shown and the dialog hidden, and
 * when it is false the reverse. Both GameObject fields must be assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class EscapePause : MonoBehaviour
{
    [NonSerialized]
    public static bool ispause;

    public GameObject pauseButton;

    public GameObject PauseDialog;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (ispause)
            {
                ispause = false;
                print("pauseTure");
            }
            else
            {
                ispause = true;
                print("Pause False");
            }
        }
        if (ispause)
        {
            pauseButton.gameObject.SetActive(true);
            PauseDialog.gameObject.SetActive(false);
        }
        else
        {
            pauseButton.gameObject.SetActive(false);
            PauseDialog.gameObject.SetActive(true);
        }
    }

    public virtual void Main()
    {
    }
}
