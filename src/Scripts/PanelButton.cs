/*
 * Toggles a text panel from a button and plays open or close animations on the button and the
 * panel. panelOpen decides which way the next press goes.
 */
using UnityEngine;

public class PanelButton : MonoBehaviour
{
    public GameObject textPanel;
    public bool panelOpen;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PressButton()
    {
        if(panelOpen == false)
        {
            textPanel.SetActive(true);
            this.GetComponent<Animator>().Play("ButtonOpen");
            panelOpen = true;
        }
        else
        {
            panelOpen = false;
            this.GetComponent<Animator>().Play("ButtonClose");
            textPanel.GetComponent<Animator>().Play("PanelClose");
            // Waits 0.58 s so PanelClose can play before the panel is hidden; Invoke calls
            // DisablePanel by its name.
            Invoke("DisablePanel", 0.58f);
        }
    }

    public void DisablePanel()
    {
        textPanel.SetActive(false);
    }
}
