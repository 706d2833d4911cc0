/*
 * Swaps panels: helping hides the intro and shows help; backing reverses that and also hides the
 * warning panel.
 */
using UnityEngine;

public class HelpScreen : MonoBehaviour
{
    public GameObject help;
    public GameObject intro;
    public GameObject warning;
    public void helping()
    {
        intro.SetActive(false);
        help.SetActive(true);
    }
    public void backing()
    {
        help.SetActive(false);
        intro.SetActive(true);
        warning.SetActive(false);

    }
}
