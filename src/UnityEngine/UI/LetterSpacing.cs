/*
 * Spreads the characters of a sibling Text component apart by shifting each glyph's vertices
 * sideways. Changing spacing marks the graphic's vertices dirty, and the rebuild calls ModifyMesh.
 * ModifyMesh expands the mesh to a triangle stream, hands it to ModifyVertices for the shift, then
 * rebuilds the mesh from the result. The shift relies on six stream vertices per character, in the
 * same order as text.text, plus one skipped slot per line break.
 */
using System.Collections.Generic;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Effects/Letter Spacing", 14)]
    public class LetterSpacing : BaseMeshEffect
    {
        /// <summary>
        /// Measured as a percentage of the font size; negative values pull the characters together.
        /// </summary>
        [SerializeField] private float m_spacing = 0f;

		protected LetterSpacing()
		{}

        /// <summary>
        /// Amount of space to add between each character.
        /// </summary>
        /// <remarks>
        /// This value is a percentage of the font size. For example, when setting the font size to 100 and spacing is set to 50, space between the characters will be 50.
        /// </remarks>
        public float spacing
        {
            get { return m_spacing; }
            set
            {
                // Skipping equal values avoids an unnecessary mesh rebuild.
                if (m_spacing == value)
                    return;
                m_spacing = value;
                if (graphic != null)
                    graphic.SetVerticesDirty();
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
                return;

            List<UIVertex> verts = new List<UIVertex>();
            // The triangle stream gives each character quad six vertices, which is why
            // ModifyVertices indexes by charIndex * 6.
            vh.GetUIVertexStream(verts);

            ModifyVertices(verts);

            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }

		public void ModifyVertices(List<UIVertex> verts)
        {
			if (!IsActive())
            {
                return;
            }

            var text = GetComponent<Text>();

            if (text == null)
            {
                Debug.LogWarning("LetterSpacing: Missing Text component");
                return;
            }
            string[] lines = text.text.Split('\n');
            // Example: spacing 50 and fontSize 20 give 10 units added per character step.
            var size = spacing * text.fontSize/100;
			float alignment = 0f;

			// Left-aligned and any unlisted anchors keep 0, so the line grows only to the right.
			switch (text.alignment) {
				case TextAnchor.LowerCenter:
				case TextAnchor.MiddleCenter:
				case TextAnchor.UpperCenter:
					alignment = .5f;
					break;
				case TextAnchor.LowerRight:
				case TextAnchor.MiddleRight:
				case TextAnchor.UpperRight:
					alignment = 1f;
					break;
			}

			int charIndex = 0;
			for (var j = 0; j < lines.Length; j++) {
				string line = lines [j];
				// Keeps the line's anchor in place: with 5 characters, size 10 and centred text
				// the offset is 20, so characters move by -20, -10, 0, 10 and 20.
				var offset = ((line.Length - 1) * size)*alignment;
				for (var i = 0; i < line.Length; i++)
				{
					int idx1 = charIndex * 6;
					int idx2 = charIndex * 6 + 1;
					int idx3 = charIndex * 6 + 2;
					int idx4 = charIndex * 6 + 3;
					int idx5 = charIndex * 6 + 4;
					int idx6 = charIndex * 6 + 5;

					// If the stream holds fewer characters than the text (for example when text is
					// cut off), shifting stops rather than reading past the list.
					if (idx6 > verts.Count - 1)
						return;

					UIVertex vert1 = verts[idx1];
					UIVertex vert2 = verts[idx2];
					UIVertex vert3 = verts[idx3];
					UIVertex vert4 = verts[idx4];
					UIVertex vert5 = verts[idx5];
					UIVertex vert6 = verts[idx6];

					Vector3 pos = Vector3.right * ((size * i) - offset);

					vert1.position += pos;
					vert2.position += pos;
					vert3.position += pos;
					vert4.position += pos;
					vert5.position += pos;
					vert6.position += pos;

					// UIVertex is a struct, so the modified copies must be written back into the
					// list.
					verts[idx1] = vert1;
					verts[idx2] = vert2;
					verts[idx3] = vert3;
					verts[idx4] = vert4;
					verts[idx5] = vert5;
					verts[idx6] = vert6;
					charIndex++;
				}
				// Skips one six-vertex slot per line break, matching the quad the stream is
				// expected to hold for the '\n' character.
				charIndex++;
			}
        }
    }
}
