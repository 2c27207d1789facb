/*
 * Fits a button to its label once, on the first Update, and can reserve a band under the text for
 * left and right arrow buttons; afterwards it can add the parent object to a scroll list.
 */
using UnityEngine;

public class ResizeButton : MonoBehaviour {
	
	    BTButton 		btButton;
		SpriteText		spriteText;
		float			baseSize = 30;
		float			buttonSize = 3 * 30;
	
	public	bool		bDontResizeHeight;
	public	bool		bDontResizeWidth;
	
	private	bool		bResized;
	
	public	BTButton	leftButton;
	public	BTButton	rightButton;
	
	public	UIScrollList	scrolllistToAddToAfterReszise;
	
	void OnDestroy()
	{
	    btButton = null;
		spriteText = null;
		leftButton = null;
		rightButton = null;
		
		scrolllistToAddToAfterReszise = null;
	}
	
	// Use this for initialization
	void Start () {
		btButton = GetComponent<BTButton>();
		spriteText = btButton.spriteText;
	}
	
	// Update is called once per frame
	void Update () {
		if(!bResized)
		{
			if(leftButton && rightButton)
			{
				// With both arrows, a 200 by 40 label gives a width of 230 (200 + 30) and a height
				// of 160 (40 + 30 + 90).
				btButton.SetSize(baseSize + spriteText.BottomRight.x - spriteText.TopLeft.x, baseSize + buttonSize + spriteText.TopLeft.y - spriteText.BottomRight.y);
				
				Vector3 pos = spriteText.transform.position;
				spriteText.transform.position = new Vector3( pos.x, pos.y + (buttonSize / 2), pos.z );
				
				pos = btButton.transform.position;
				Vector3 lPos = leftButton.transform.position;
				// Each arrow's y is half the button's height below the button's y, raised by 45;
				// for example, y 0 with height 160 gives -35.
				leftButton.transform.position = new Vector3( lPos.x, pos.y - (btButton.height / 2) + (buttonSize / 2), lPos.z );
				Vector3 rPos = rightButton.transform.position;
				rightButton.transform.position = new Vector3( rPos.x, pos.y - (btButton.height / 2) + (buttonSize / 2), rPos.z );
			}
			else
			{
				if(!bDontResizeWidth) { btButton.SetSize(baseSize + spriteText.BottomRight.x - spriteText.TopLeft.x, btButton.height); }
				if(!bDontResizeHeight) { btButton.SetSize(btButton.width, baseSize + spriteText.TopLeft.y - spriteText.BottomRight.y); }
			}
			
			// Setting this flag stops the button from being resized or added to the list more than
			// once.
			bResized = true;
			
			if(scrolllistToAddToAfterReszise != null)
			{
				scrolllistToAddToAfterReszise.AddItem(transform.parent.gameObject);
			}
		}
	}
}
