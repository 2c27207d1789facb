/*
 * One managed panel with its optional tab, button and extra buttons.
 */
using UnityEngine;
using System;

[Serializable()]
public class QuavivoPanel {	
    public GameObject panel;
    public UIButton button;
    public UIStateToggleBtn tab;
    public UIButton[] optionalButtons;
}
