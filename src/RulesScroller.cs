/*
 * Sets up paging through InitScroll and ignores item selection, so taps on its items do nothing
 * here.
 */
using UnityEngine;

public class RulesScroller : ScrollAndPaging {
    // Use this for initialization
    void Start () {
        InitScroll();
       
	
	}
  
    public override void OnSelectedEvent(GUIItem item)
    {
       
    }

   
}
