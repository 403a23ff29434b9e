// Stand-in for the Vectrosity line library's VectorLine: it holds the points, colour, widths, layer,
// end cap and active flag that the scripts give it; Draw3D marks it drawn. Nothing is rendered.
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public enum EndCap { Mirror }
	public enum LineType { Discrete }
	public enum Joins { Weld }

	public class VectorLine
	{
		/// <summary>The lines drawn and not destroyed, for the host to show.</summary>
		public static readonly List<VectorLine> drawnLines = new List<VectorLine>();

		public string name;
		public Vector3[] points3;
		public Color color { get; private set; }
		public float[] widths;
		public int layer;
		public string endCap;
		public bool active = true;

		public VectorLine(string name, Vector3[] points, Material material, float width)
		{
			this.name = name;
			points3 = points;
			color = Color.white;
			widths = new[] { width };
		}

		public VectorLine(string name, Vector3[] points, Color color, Material material, float width) : this(name, points, material, width)
		{
			this.color = color;
		}

		public VectorLine(string name, Vector3[] points, Material material, float width, LineType lineType, Joins joins) : this(name, points, material, width) { }

		public void SetColor(Color newColor) { color = newColor; }
		public void SetWidths(float[] lineWidths) { widths = lineWidths; }

		public void Draw3D()
		{
			if (!drawnLines.Contains(this))
				drawnLines.Add(this);
		}

		/// <summary>Nothing is drawn, so a cap's material and texture are not kept.</summary>
		public static void SetEndCap(string name, EndCap capType, Material material, Texture2D texture) { }

		public static void SetCamera(Camera camera) { }

		public static void Destroy(ref VectorLine line)
		{
			if (line != null)
				drawnLines.Remove(line);
			line = null;
		}
	}
}
