/*
 * Switches between a set of panels so that only one shows at a time, and wires each panel's tab
 * and buttons to call back into this component by method name. Awake assigns those callbacks,
 * picks the initial panel and hides everything; Start and OnEnable then show the active panel.
 * Showing a panel that has a button or optional buttons hides the tab strip, and pressing such a
 * button while the tabs are hidden returns to the last tabbed panel and shows the tabs again.
 * BringIn, SetLastPanel and ReEnableTabs all read and update activePanel and lastPanel.
 */
using UnityEngine;

public class BetterPanelManager : MonoBehaviour
{
    public GameObject InitialPanel;
    /// <summary>
    /// Each entry's position in this array is the index used by the BringIn and Button wrapper
    /// methods.
    /// </summary>
    public QuavivoPanel[] panels;
    /// <summary>
    /// When this is null, buttons always bring in their panel and the tabs are never hidden.
    /// </summary>
    public GameObject tabs = null;
    public GameObject activePanel = null;
    /// <summary>
    /// The tabbed panel that was active before the last switch; ReEnableTabs returns to it.
    /// </summary>
    public GameObject lastPanel = null;

    void OnDestroy()
    {
        InitialPanel = null;
        panels = null;
        tabs = null;
        activePanel = null;
        lastPanel = null;
    }

    void Awake()
    {
        // Callbacks are stored as method names, so panel i calls BringIn{i} from its tab and
        // Button{i} from its button and optional buttons; wrapper methods exist only for indices 0
        // to 26.
        for (int i = 0; i < panels.Length; i++)
        {
            if (panels[i].tab != null)
            {
                panels[i].tab.scriptWithMethodToInvoke = this;
                panels[i].tab.methodToInvoke = "BringIn" + i.ToString();
            }
            
            if (panels[i].button != null)
            {                
                panels[i].button.scriptWithMethodToInvoke = this;
                panels[i].button.methodToInvoke = "Button" + i.ToString();
            }
            
            foreach(UIButton button in panels[i].optionalButtons)
            {
                button.scriptWithMethodToInvoke = this;
                button.methodToInvoke = "Button" + i.ToString();
            }
        }       
        
        // Without an InitialPanel, activePanel keeps the value set in the inspector.
        if (InitialPanel != null)
        {
            activePanel = InitialPanel;    
        }
        
        // Everything starts hidden here; the active panel is shown again by OnEnable and Start,
        // which Unity calls after Awake.
        DismissAll();
    }

    void Start()
    {
        if (activePanel!=null)
        {
            BringIn(activePanel);
        }
    }
    
    void OnEnable()
    {
        // Showing the active panel whenever this object is enabled brings back the panel that was
        // active before it was disabled.
        if (activePanel != null)
        {
            BringIn(activePanel);
        }
    }

    //messy, but the only way I can figure how to give the button info prefab the proper method to call
    public void BringIn0()
    {
        BringIn(0);
    }
    public void BringIn1()
    {
        BringIn(1);
    }
    public void BringIn2()
    {
        BringIn(2);
    }
    public void BringIn3()
    {
        BringIn(3);
    }
    public void BringIn4()
    {
        BringIn(4);
    }
    public void BringIn5()
    {
        BringIn(5);
    }
    public void BringIn6()
    {
        BringIn(6);
    }
    public void BringIn7()
    {
        BringIn(7);
    }
    public void BringIn8()
    {
        BringIn(8);
    }
    public void BringIn9()
    {
        BringIn(9);
    }
    public void BringIn10()
    {
        BringIn(10);
    }
    public void BringIn11()
    {
        BringIn(11);
    }
    public void BringIn12()
    {
        BringIn(12);
    }
    public void BringIn13()
    {
        BringIn(13);
    }
    public void BringIn14()
    {
        BringIn(14);
    }
    public void BringIn15()
    {
        BringIn(15);
    }
    public void BringIn16()
    {
        BringIn(16);
    }
    public void BringIn17()
    {
        BringIn(17);
    }
    public void BringIn18()
    {
        BringIn(18);
    }
    public void BringIn19()
    {
        BringIn(19);
    }
    public void BringIn20()
    {
        BringIn(20);
    }
    public void BringIn21()
    {
        BringIn(21);
    }
    public void BringIn22()
    {
        BringIn(22);
    }
    public void BringIn23()
    {
        BringIn(23);
    }
    public void BringIn24()
    {
        BringIn(24);
    }
    public void BringIn25()
    {
        BringIn(25);
    }
    public void BringIn26()
    {
        BringIn(26);
    }
    
    public void Button0()
    {
        // The Button wrappers go through ButtonCheckDirection, so a second press can undo the
        // first.
        ButtonCheckDirection(0);
    }
    public void Button1()
    {
        ButtonCheckDirection(1);
    }
    public void Button2()
    {
        ButtonCheckDirection(2);
    }
    public void Button3()
    {
        ButtonCheckDirection(3);
    }
    public void Button4()
    {
        ButtonCheckDirection(4);
    }
    public void Button5()
    {
        ButtonCheckDirection(5);
    }
    public void Button6()
    {
        ButtonCheckDirection(6);
    }
    public void Button7()
    {
        ButtonCheckDirection(7);
    }
    public void Button8()
    {
        ButtonCheckDirection(8);
    }
    public void Button9()
    {
        ButtonCheckDirection(9);
    }
    public void Button10()
    {
        ButtonCheckDirection(10);
    }
    public void Button11()
    {
        ButtonCheckDirection(11);
    }
    public void Button12()
    {
        ButtonCheckDirection(12);
    }
    public void Button13()
    {
        ButtonCheckDirection(13);
    }
    public void Button14()
    {
        ButtonCheckDirection(14);
    }
    public void Button15()
    {
        ButtonCheckDirection(15);
    }
    public void Button16()
    {
        ButtonCheckDirection(16);
    }
    public void Button17()
    {
        ButtonCheckDirection(17);
    }
    public void Button18()
    {
        ButtonCheckDirection(18);
    }
    public void Button19()
    {
        ButtonCheckDirection(19);
    }
    public void Button20()
    {
        ButtonCheckDirection(20);
    }
    public void Button21()
    {
        ButtonCheckDirection(21);
    }
    public void Button22()
    {
        ButtonCheckDirection(22);
    }
    public void Button23()
    {
        ButtonCheckDirection(23);
    }
    public void Button24()
    {
        ButtonCheckDirection(24);
    }
    public void Button25()
    {
        ButtonCheckDirection(25);
    }
    public void Button26()
    {
        ButtonCheckDirection(26);
    }
    
    public void BringIn(int index)
    {
        // SetLastPanel runs before activePanel is overwritten, so it records the panel being left.
        // For example, with tabbed panel 0 active, BringIn(2) stores panel 0 in lastPanel, shows
        // panel 2 and hides the rest.
        SetLastPanel();
        
        // An index that matches no entry hides every panel and leaves activePanel unchanged.
        for (int i = 0; i<panels.Length; i++)
        {                       
            if (i == index)
            {
                // Activating only when the panel is inactive leaves the children of an already
                // visible panel as they are, since SetActiveRecursively(true) would switch them
                // all on.
                if (!panels[i].panel.active )
                {
                    panels[i].panel.SetActiveRecursively(true);
                }
                if (panels[i].tab!=null)
                {
                    panels[i].tab.SetToggleState("True");
                }
                // A panel with a button or optional buttons hides the tab strip while it is shown;
                // ButtonCheckDirection brings the strip back later.
                if ((panels[i].button!=null) || (panels[i].optionalButtons.Length>0))
                {
                    DisableTabs();   
                }
                activePanel = panels[i].panel;
            }
            else
            {
                panels[i].panel.SetActiveRecursively(false);
                if (panels[i].tab!=null)
                {
                    panels[i].tab.SetToggleState("False");
                }
            }
        }
        
    }
    
    //abstracting for lots of other things here
    public void BringIn(GameObject go)
    {
        // Makes the same selection as BringIn(int) but matches by object reference; Start,
        // OnEnable and ReEnableTabs call this overload.
        SetLastPanel();
        
        foreach(QuavivoPanel panel in panels)
        {
            if (panel.panel == go)
            {
                if (!panel.panel.active )
                {
                    panel.panel.SetActiveRecursively(true);
                }
                if (panel.tab!=null)
                {
                    panel.tab.SetToggleState("True");
                }
                if ((panel.button!=null) || (panel.optionalButtons.Length>0))
                {
                    DisableTabs();   
                }
                activePanel = panel.panel;                
            }
            else
            {
                panel.panel.SetActiveRecursively(false);
                if (panel.tab!=null)
                {
                    panel.tab.SetToggleState("False");
                }
            }
        }
    }
    
    public void BringIn(string name)
    {
        SetLastPanel();
        
        foreach(QuavivoPanel panel in panels)
        {
            // Matching is by name, so if several panels share a name each one is shown and
            // activePanel ends up as the last of them.
            if (panel.panel.name == name)
            {
                if (!panel.panel.active )
                {
                    panel.panel.SetActiveRecursively(true);
                }
                if (panel.tab!=null)
                {
                    panel.tab.SetToggleState("True");
                }
                if ((panel.button!=null) || (panel.optionalButtons.Length>0))
                {
                    DisableTabs();   
                }
                activePanel = panel.panel;                
            }
            else
            {
                panel.panel.SetActiveRecursively(false);
                if (panel.tab!=null)
                {
                    panel.tab.SetToggleState("False");
                }
            }
        }
    }
    
    /// <summary>
    /// Records activePanel as lastPanel only if a panel with a tab holds it, so screens without
    /// tabs are never returned to; otherwise lastPanel keeps its value.
    /// </summary>
    public void SetLastPanel()
    {
        for (int i = 0; i<panels.Length; i++)
        {   
            if ((panels[i].panel == activePanel) && (panels[i].tab!=null))
            {
                lastPanel = activePanel;
                return;
            }
        }
    }
    
    /// <summary>
    /// Hides every panel and clears every tab without touching activePanel, so Start can show that
    /// panel again.
    /// </summary>
    public void DismissAll()
    {
        foreach(QuavivoPanel panel in panels)
        {
            panel.panel.SetActiveRecursively(false);
            if (panel.tab!=null)
            {
                panel.tab.SetToggleState("False");
            }           
        }        
    }
    
    /// <summary>
    /// Works as a toggle. With the tabs visible, the button brings in its panel, which hides the
    /// tabs if that panel has buttons. With the tabs hidden, the same press returns to lastPanel
    /// instead, whatever the index.
    /// </summary>
    public void ButtonCheckDirection(int index)
    {
        if (tabs != null)
        {
            if (tabs.active)
            {
                BringIn(index);
            }
            else
            {
                ReEnableTabs();
            }
        }
        else
        {
            BringIn(index);
        }
    }
    
    public void DisableTabs()
    {
        if (tabs!=null && tabs.active)
        {
            tabs.SetActiveRecursively(false);
        }
    }
    
    public void ReEnableTabs()
    {
        // BringIn runs while the tabs are still hidden, so any DisableTabs call it makes does
        // nothing and the tabs end up visible.
        BringIn(lastPanel);
        tabs.SetActiveRecursively(true);
    }
}
