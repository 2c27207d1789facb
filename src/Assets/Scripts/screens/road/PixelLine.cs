using UnityEngine;
using System.Collections.Generic;

public class PixelLine : MonoBehaviour {
	public GameObject mapPixel;
	public GameObject start;
	public GameObject finish;
	public PixelLine nextLine;
	
	private Vector3 startPoint;
    private Vector3 endPoint;
    private float z;
	private float delay = 0.02f;
	private float lastTick;
	private int index;
	/// <summary>
	/// Fraction of the point list to draw, from 0 to 1. Update sets it from GPS landmark progress.
	/// </summary>
	private float percent = 1;
	private bool firstDisable = true;
	public bool bDrawing;
	private int lineNumber;
	/// <summary>
	/// Spawned pixel objects, kept so OnDisable can destroy them.
	/// </summary>
	private List<GameObject> children;
	public List<Vector2> line;
	
	void OnDestroy()
	{
		this.mapPixel = null;
		this.start = null;
		this.finish = null;
		this.nextLine = null;
		this.children = null;
	}
	
	void Start() {
		children = new List<GameObject>();
		// The line number is whatever follows the first ten characters of the object's name.
		// int.Parse throws if that remainder is not an integer.
		lineNumber = int.Parse( gameObject.name.Remove( 0, 10 ) );
		index = 0;
		// Pixels sit 5 units lower in z than the start marker.
		z = start.transform.position.z - 5;
		startPoint = new Vector3( Three( start.transform.position.x ), Three( start.transform.position.y ), z );
	    endPoint = new Vector3( Three( finish.transform.position.x ), Three( finish.transform.position.y ), z );
		
		line = new List<Vector2>();
		float xDistance;
		bool yOver;
		// yOver marks a mostly vertical route. xDistance then holds the span along whichever axis
		// is longer.
		if ( Mathf.Abs( startPoint.x - endPoint.x ) > Mathf.Abs( startPoint.y - endPoint.y ) ) {
			yOver = false;
			xDistance = Mathf.Abs( startPoint.x - endPoint.x );
		}
		else {
			yOver = true;
			xDistance = Mathf.Abs( startPoint.y - endPoint.y );
		}
		float xDir;
		if ( startPoint.x < endPoint.x ) {
			xDir = 1;
		}
		else {
			xDir = -1;
		}
		float yDir;
		if ( startPoint.y < endPoint.y ) {
			yDir = 1;
		}
		else {
			yDir = -1;
		}
		float theta;
		// Every branch orders its operands so both Atan2 arguments are non-negative. As a result,
		// tan(theta) is the minor span divided by the major span.
		if ( startPoint.x < endPoint.x ) {
			if ( startPoint.y < endPoint.y ) {
				if ( !yOver ) {
					theta = Mathf.Atan2( endPoint.y - startPoint.y, endPoint.x - startPoint.x );
				}
				else {
					theta = Mathf.Atan2( endPoint.x - startPoint.x, endPoint.y - startPoint.y );
				}
			}
			else {
				if ( !yOver ) {
					theta = Mathf.Atan2( startPoint.y - endPoint.y, endPoint.x - startPoint.x );
				}
				else {
					theta = Mathf.Atan2( endPoint.x - startPoint.x, startPoint.y - endPoint.y );
				}
			}
		}
		else {
			if ( startPoint.y < endPoint.y ) {
				if ( !yOver ) {
					theta = Mathf.Atan2( endPoint.y - startPoint.y, startPoint.x - endPoint.x );
				}
				else {
					theta = Mathf.Atan2( startPoint.x - endPoint.x, endPoint.y - startPoint.y );
				}
			}
			else {
				if ( !yOver ) {
					theta = Mathf.Atan2( startPoint.y - endPoint.y, startPoint.x - endPoint.x );
				}
				else {
					theta = Mathf.Atan2( startPoint.x - endPoint.x, startPoint.y - endPoint.y );
				}
			}
		}
		// Steps 3 units along the major axis, inclusive of the end, and snaps the minor offset.
		// For example, a route from (0,0) to (9,3) gives the points (0,0), (3,0), (6,3) and (9,3).
		for ( int i = 0; i <= Mathf.Abs( xDistance ); i += 3 ) {
			if ( yOver ) {
				line.Add( new Vector2( startPoint.x + Three( Mathf.Tan( theta ) * ( i * xDir ) ), startPoint.y + ( i * yDir ) ) );
			}
			else {
				line.Add( new Vector2( startPoint.x + ( i * xDir ), startPoint.y + Three( Mathf.Tan( theta ) * ( i * yDir ) ) ) );
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if ( lineNumber == 1 && index == 0 ) {
			bDrawing = true;
		}
		if ( bDrawing ) {
			// Lines before the current landmark count draw fully. The line matching it draws to
			// PercentToLandmark, or fully once the landmark is reached. Lines beyond it stop.
			if ( GPS.Instance.AtLandmark() && lineNumber == GPS.Instance.LandmarkCount() ) {
				percent = 1;
			}
			else if ( lineNumber > GPS.Instance.LandmarkCount() ) {
				bDrawing = false;
			}
			else if ( lineNumber == GPS.Instance.LandmarkCount() ) {
				percent = GPS.Instance.PercentToLandmark();
			}
			else {
				percent = 1;
			}
			// At most one pixel is placed per delay interval of game time.
			if ( GameManager.GameTime > lastTick + delay ) {
				if ( index <= line.Count * percent ) {
					lastTick = GameManager.GameTime;
					GameObject go = (GameObject)Instantiate( mapPixel, new Vector3( line[ index ].x, line[ index ].y, z ), Quaternion.identity );
					go.transform.parent = transform;
					children.Add( go );
			        index++;
					// With 10 points and a percent of 0.5, indices 0 to 4 are drawn, and then the
					// line stops. Only a complete line hands drawing on. A partial line stays
					// stopped until bDrawing is set again.
					if ( index >= line.Count * percent ) {
						if ( nextLine != null && percent == 1 ) {
							nextLine.bDrawing = true;
						}
						bDrawing = false;
					}
				}
			}
		}
	}
	
	public float Three( float pos ) {
		// Snaps a value to the nearest multiple of 3. For example, 7.4 becomes 6 and 7.6 becomes
		// 9.
		return Mathf.Round( pos / 3.0f ) * 3.0f;
	}
	
	void OnDisable() {
		// The first disable keeps the drawn pixels. Later disables clear them.
		if ( firstDisable ) {
			firstDisable = false;
		}
		else if ( children != null ) {
			// Removing from the end avoids shifting the list while destroying.
			while ( children.Count > 0 ) {
				int i = children.Count - 1;
				Destroy( children[ i ] );
				children.RemoveAt( i );
			}
			index = 0;
			bDrawing = false;
		}
	}
}
