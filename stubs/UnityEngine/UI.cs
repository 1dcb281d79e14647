// Stand-in for Unity's UI, events, event system and scene manager as the scripts use them:
// Graphic/Image/Text, Button and Slider, UnityEvent with inspector-bound (persistent) calls,
// pointer handler interfaces, SceneManager.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal class PersistentCall
        {
            public Object target;
            public MethodInfo method;
            public object[] args;
        }

        internal List<PersistentCall> persistent = new List<PersistentCall>();

        internal void InvokePersistent()
        {
            foreach (PersistentCall p in persistent.ToArray())
            {
                if (!p.method.IsStatic && Object.IsDead(p.target)) continue;
                Engine.Run(() => p.method.Invoke(p.method.IsStatic ? null : p.target, p.args));
            }
        }

        internal UnityEventBase CloneWith(Func<object, object> remap)
        {
            UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (PersistentCall p in persistent)
            {
                object[] args = p.args == null ? null : Array.ConvertAll<object, object>(p.args, x => remap(x));
                copy.persistent.Add(new PersistentCall { target = (Object)remap(p.target), method = p.method, args = args });
            }
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveListener(UnityAction call) { calls.Remove(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke()
        {
            InvokePersistent();
            foreach (UnityAction a in calls.ToArray()) Engine.Run(() => a());
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { calls.Remove(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke(T0 arg)
        {
            InvokePersistent();
            foreach (UnityAction<T0> a in calls.ToArray()) Engine.Run(() => a(arg));
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public PointerEventData() { }
        public PointerEventData(EventSystem eventSystem) { }
    }
    public class EventSystem : UIBehaviour { }
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }

    public class UIBehaviour : MonoBehaviour
    {
        public bool IsDestroyed() { return this == null; }
        public bool IsActive() { return isActiveAndEnabled; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        [SerializeField] internal Color m_Color = Color.white;
        [SerializeField] internal bool m_RaycastTarget = true;
        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        [SerializeField] internal Sprite m_Sprite;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] internal string m_Text = string.Empty;
        [SerializeField] internal Font m_Font;
        [SerializeField] internal int m_FontSize = 14;
        public string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }
        public Font font { get { return m_Font; } set { m_Font = value; } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
    }

    public class Selectable : UIBehaviour
    {
        [SerializeField] internal bool m_Interactable = true;
        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        [SerializeField] internal ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Any pointer button triggers the click in this stub, unlike Unity, whose Button
            // reacts only to the left button.
            if (IsActive() && interactable) onClick.Invoke();
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        [SerializeField] internal float m_Value;
        [SerializeField] internal SliderEvent m_OnValueChanged = new SliderEvent();
        public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public float value
        {
            get { return m_Value; }
            set
            {
                // The value is stored unclamped in this stub, unlike Unity's Slider, which clamps
                // to minValue and maxValue (and rounds when wholeNumbers is set) before comparing
                // and notifying.
                if (m_Value == value) return;
                m_Value = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        /// <summary>
        /// Gives the build index as text in this stub, unlike Unity, whose Scene.name is the
        /// scene's own name.
        /// </summary>
        public string name { get { return buildIndex.ToString(); } }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Engine.pendingScene = sceneBuildIndex; }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { Engine.pendingScene = sceneBuildIndex; return new AsyncOperation(); }
        public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.activeScene }; }
    }
}
