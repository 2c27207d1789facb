// Stand-in for EZ GUI / SpriteManager 2 (Above and Beyond Software): SpriteText, a bitmap-font text.
// Text reads back exactly what was set, inline "RGBA(r, g, b, a)" colour codes included. The layout is a fixed-width font:
// each character is characterSize wide and each line characterSize high, anchored at the upper left (the transform's position).
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public float characterSize = 20f;
	public Camera RenderCamera;
	string text = "";
	public Color Color = Color.white;	// set by the game, never read

	static readonly Regex colorCode = new Regex(@"RGBA\([^)]*\)");

	public string Text
	{
		get { return text; }
		set { text = value; }
	}

	public void SetColor(Color c)
	{
		Color = c;
	}

	// the shown characters of each line, colour codes removed
	string[] Lines()
	{
		if (string.IsNullOrEmpty(text))
			return new string[0];
		return colorCode.Replace(text, "").Split('\n');
	}

	Vector2 Size()
	{
		string[] lines = Lines();
		int columns = 0;
		foreach (string line in lines)
			if (line.Length > columns)
				columns = line.Length;
		return new Vector2(columns * characterSize, lines.Length * characterSize);
	}

	public Vector3 TopLeft
	{
		get { return transform.position; }
	}

	public Vector3 BottomRight
	{
		get
		{
			Vector3 p = transform.position;
			Vector2 size = Size();
			return new Vector3(p.x + size.x, p.y - size.y, p.z);
		}
	}

	// local-space corners of one quad per visible character
	public Vector3[] GetVertices()
	{
		List<Vector3> vertices = new List<Vector3>();
		string[] lines = Lines();
		for (int row = 0; row < lines.Length; row++)
			for (int col = 0; col < lines[row].Length; col++)
			{
				if (char.IsWhiteSpace(lines[row][col]))
					continue;
				float x = col * characterSize;
				float y = -row * characterSize;
				vertices.Add(new Vector3(x, y, 0f));
				vertices.Add(new Vector3(x + characterSize, y, 0f));
				vertices.Add(new Vector3(x + characterSize, y - characterSize, 0f));
				vertices.Add(new Vector3(x, y - characterSize, 0f));
			}
		return vertices.ToArray();
	}
}
