// Stand-in for the game engine's UI toolkit (UnityEngine.UI and UnityEngine.Events): graphics, text,
// buttons, sliders, scroll views and the mesh-effect API, with no renderer. A graphic's mesh is a
// VertexHelper that code can fill and read back.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events {
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase {
        internal abstract UnityEventBase Copy();
    }

    public class UnityEvent : UnityEventBase {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void RemoveListener(UnityAction call) { listeners.Remove(call); }

        public void Invoke() {
            foreach (UnityAction a in listeners.ToArray()) a();
        }

        internal override UnityEventBase Copy() {
            UnityEvent e = (UnityEvent)MemberwiseClone();
            e.listeners = new List<UnityAction>(listeners);
            return e;
        }
    }

    public class UnityEvent<T0> : UnityEventBase {
        List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

        public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }

        public void Invoke(T0 arg0) {
            foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0);
        }

        internal override UnityEventBase Copy() {
            UnityEvent<T0> e = (UnityEvent<T0>)MemberwiseClone();
            e.listeners = new List<UnityAction<T0>>(listeners);
            return e;
        }
    }
}

namespace UnityEngine.UI {
    using UnityEngine.Events;

    public class UIBehaviour : MonoBehaviour {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public class Graphic : UIBehaviour {
        public Color color = Color.white;
        public Material material;
        public int verticesDirtyCount;

        public RectTransform rectTransform { get { return transform as RectTransform; } }

        /// <summary>
        /// Only counts the calls; unlike Unity, nothing is rebuilt and no BaseMeshEffect.ModifyMesh
        /// runs, so code reads this count to see that a rebuild was asked for.
        /// </summary>
        public void SetVerticesDirty() { verticesDirtyCount++; }
    }

    public class Image : Graphic {
        public Sprite sprite;
        /// <summary>
        /// A plain field with no clamping, whereas Unity's fillAmount setter keeps the value
        /// between 0 and 1.
        /// </summary>
        public float fillAmount = 1f;

        public void SetNativeSize() {
            if (sprite != null && rectTransform != null) rectTransform.sizeDelta = sprite.rect.size;
        }
    }

    public class Text : Graphic {
        public string text = "";
        public int fontSize = 14;
        public TextAnchor alignment = TextAnchor.UpperLeft;
    }

    public class Button : UIBehaviour {
        public class ButtonClickedEvent : UnityEvent { }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : UIBehaviour {
        public class SliderEvent : UnityEvent<float> { }

        public float minValue;
        public float maxValue = 1f;
        public SliderEvent onValueChanged = new SliderEvent();
        float m_value;

        /// <summary>Setting a new value raises onValueChanged, as the engine does.</summary>
        public float value {
            get { return m_value; }
            set {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == m_value) return;
                m_value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class ScrollRect : UIBehaviour {
        public RectTransform content;
        public Vector2 velocity;
    }

    public class CanvasGroup : Behaviour {
        public bool blocksRaycasts = true;
    }

    public abstract class BaseMeshEffect : UIBehaviour {
        public Graphic graphic { get { return GetComponent<Graphic>(); } }

        public abstract void ModifyMesh(VertexHelper vh);
    }

    public struct UIVertex {
        public Vector3 position;
        public Color32 color;
    }

    /// <summary>A graphic's mesh: vertices and the triangles over them.</summary>
    public class VertexHelper {
        readonly List<UIVertex> vertices = new List<UIVertex>();
        readonly List<int> indices = new List<int>();

        public int currentVertCount { get { return vertices.Count; } }

        public void AddVert(UIVertex v) { vertices.Add(v); }

        public void AddTriangle(int a, int b, int c) {
            indices.Add(a);
            indices.Add(b);
            indices.Add(c);
        }

        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = vertices[i]; }

        public void SetUIVertex(UIVertex vertex, int i) { vertices[i] = vertex; }

        /// <summary>One vertex per triangle corner, in triangle order.</summary>
        public void GetUIVertexStream(List<UIVertex> stream) {
            stream.Clear();
            foreach (int i in indices) stream.Add(vertices[i]);
        }

        public void Clear() {
            vertices.Clear();
            indices.Clear();
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts) {
            int start = vertices.Count;
            vertices.AddRange(verts);
            for (int i = 0; i < verts.Count; i++) indices.Add(start + i);
        }
    }
}
