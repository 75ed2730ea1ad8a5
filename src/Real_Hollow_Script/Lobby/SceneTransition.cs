/*
 * Fires the animator's Start trigger whenever startTransition is called, for example from a
 * button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneTransition : MonoBehaviour
{
    public Animator transition;

    public void startTransition()
    {
        transition.SetTrigger("Start");
    }
}
