/*
 * Replays the intro motion of a set of UI buttons each time the object is re-enabled after the
 * first time. It shows an optional black backdrop renderer while the object is active and hides it
 * when the object is disabled.
 */
using UnityEngine;

public class ButtonAnims : MonoBehaviour 
{
    public MoveUIBase[] _buttons;
    private bool firstTime = false;
    public bool blackScreen;

    public GameObject _blackTexture;

    void OnEnable()
    {
        if (blackScreen)
        {
            _blackTexture.GetComponent<Renderer>().enabled = true;
        }
        // The first OnEnable comes before Start, so it is skipped; only later enables call
        // CallStart on every button.
        if (!firstTime)
        {
            firstTime = true;
            return;
        }

        for (int i = 0; i < _buttons.Length; i++)
        {
            _buttons[i].CallStart();
        }
    }

    void OnDisable()
    {
        // The null check lets OnDisable run safely during teardown, after the backdrop object has
        // already been destroyed.
        if (blackScreen && _blackTexture != null)
        {
            if (_blackTexture.GetComponent<Renderer>().enabled)
            {
                _blackTexture.GetComponent<Renderer>().enabled = false;
            }
        }
    }

    void Start()
    {
        if (blackScreen)
        {
            // Turns the backdrop on again in Start, after OnEnable has already done so.
            _blackTexture.GetComponent<Renderer>().enabled = true;
        }
    }
}
