/*
 * Controls one resource in the starting loadout: a count from 0 to 10. Every point added takes one
 * hour from the shared ResourceManager pool, and every point removed returns it. Update enables
 * plus and minus only while a change is possible, and Add and Subtract keep the count, the hours,
 * the progress bar and the label in step.
 */
using UnityEngine;

public class ResourceBar : MonoBehaviour 
{
	public ResourceManager _resourceManager;
	public UIProgressBar _bar;
	
	public GameObject _plus;
	public GameObject _minus;
	
	public SpriteText _numText;
	
	public eResource _resourceType;
	public int number;
	public int numScale = 1;
	
	void OnDestroy()
	{
		_resourceManager = null;
		_bar = null;
		_plus = null;
		_minus = null;
		_numText = null;
	}
	
	// Use this for initialization
	void Start () 
	{
		// A baseline fill of 1/101 means an empty bar still shows a sliver.
		_bar.Value = 0.00990099f;
		if(_resourceManager == null)
		{
			_resourceManager = GameObject.Find("ResourceManager").GetComponent<ResourceManager>();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(_plus.GetComponent<UIButton>().controlIsEnabled)
		{
			// Plus turns off when the hours run out or the count reaches 10, and the else branch
			// turns it back on once both allow an increase again.
			if(_resourceManager.CurrentHours >= _resourceManager.TotalHours || number >= 10)
			{
				_plus.GetComponent<UIButton>().controlIsEnabled = false;
			}
		}
		else
		{
			if(_resourceManager.CurrentHours < _resourceManager.TotalHours && number < 10)
			{
				_plus.GetComponent<UIButton>().controlIsEnabled = true;
			}
		}
		
		if(_minus.GetComponent<UIButton>().controlIsEnabled)
		{
			if(_resourceManager.CurrentHours <= 0 || number <= 0)
			{
				_minus.GetComponent<UIButton>().controlIsEnabled = false;
			}
		}
		else
		{
			if(_resourceManager.CurrentHours > 0 && number > 0)
			{
				_minus.GetComponent<UIButton>().controlIsEnabled = true;
			}
		}
	}
	
	public void Add()
	{
		if(number < 10 && _resourceManager.CurrentHours < _resourceManager.TotalHours)
		{
			number++;
			_resourceManager.CurrentHours++;
			// Maps 0-10 onto the bar: number 10 gives 10/10.1 + 0.0099 ≈ 1.0, and number 0 leaves
			// the baseline.
			_bar.Value = ((float)number /10.1f) + 0.00990099f;
			// The label shows the scaled amount, so number 4 with numScale 25 reads "100", while
			// number itself stays the raw count.
			_numText.Text = (number*numScale).ToString();
		}
		else
		{	
			return;
		}
	}
	
	public void Subtract()
	{
		if(number > 0 && _resourceManager.CurrentHours > 0)
		{
			number--;
			_resourceManager.CurrentHours--;
			_bar.Value = ((float)number /10.1f) + 0.00990099f;
			_numText.Text = (number*numScale).ToString();
		}
		else
		{	
			return;
		}
	}
}
