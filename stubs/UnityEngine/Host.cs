// The host's part (what the Unity player does around the scripts), used by example/ and tests:
// load a scene, run frames, turn clicks, swipes, keys and slider moves into the calls the
// EventSystem and Input would make, and reset everything between tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.05f;
        public static string DataPath = AppContext.BaseDirectory;
        public static Dictionary<int, string> Scenes = new Dictionary<int, string>();
        public static List<string> Logs = new List<string>();
        public static bool Echo = true;
        public static bool QuitRequested;
        static string prefsFile;

        public static IReadOnlyList<GameObject> Roots { get { return Engine.roots; } }

        public static SystemLanguage Language { set { Application.systemLanguage = value; } }

        public static string PrefsFile
        {
            get { return prefsFile; }
            set
            {
                prefsFile = value;
                if (value != null && File.Exists(value)) PlayerPrefs.Load(File.ReadAllText(value));
            }
        }

        public static string DumpPrefs() { return PlayerPrefs.Dump(); }

        public static void LoadScene(int index) { Engine.LoadScene(index); }

        public static void LoadSceneText(string text, int buildIndex = 0)
        {
            Scenes[buildIndex] = text;
            Engine.LoadScene(buildIndex);
        }

        public static void Step()
        {
            Engine.Step(FrameTime);
            if (prefsFile != null && PlayerPrefs.changed)
            {
                PlayerPrefs.changed = false;
                File.WriteAllText(prefsFile, PlayerPrefs.Dump());
            }
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
            for (int i = 0; i < frames; i++) Step();
        }

        // A full path from a root, inactive objects too.
        public static GameObject Find(string path)
        {
            path = path.TrimStart('/');
            int slash = path.IndexOf('/');
            string rootName = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject r in Engine.roots.ToArray())
            {
                if (r.name != rootName) continue;
                Transform t = slash < 0 ? r.transform : r.transform.Find(path.Substring(slash + 1));
                if (t != null) return t.gameObject;
            }
            return null;
        }

        // Whether the EventSystem would deliver a pointer event to this object.
        public static bool Reaches(GameObject go)
        {
            // No raycast is done here, unlike the EventSystem. Screen position, overlap by other
            // graphics and CanvasGroup blocking aren't checked. A scene with no object found as
            // EventSystem still counts as reached, although Unity delivers no pointer events
            // without an EventSystem.
            if (go == null || !go.activeInHierarchy) return false;
            Graphic g = go.GetComponent<Graphic>();
            if (g != null && !g.raycastTarget) return false;
            GameObject es = Find("EventSystem");
            return es == null || es.activeSelf;
        }

        static T[] Handlers<T>(GameObject go) where T : class
        {
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                T[] hs = t.gameObject.GetComponents<T>().Where(h => !(h is Behaviour b) || b.enabled).ToArray();
                if (hs.Length > 0) return hs;
            }
            return new T[0];
        }

        public static bool Click(string path)
        {
            GameObject go = Find(path);
            if (!Reaches(go)) { Debug.Log("click " + path + ": not reached"); return false; }
            Input.mouseDown = true;
            PointerEventData data = new PointerEventData();
            // Only OnPointerClick is sent. A real click also delivers pointer down and pointer up
            // before it.
            foreach (IPointerClickHandler h in Handlers<IPointerClickHandler>(go)) Engine.Run(() => h.OnPointerClick(data));
            return true;
        }

        public static bool MouseDown(string path)
        {
            GameObject go = Find(path);
            if (go == null || !go.activeInHierarchy) { Debug.Log("mousedown " + path + ": not reached"); return false; }
            Input.mouseDown = true;
            // OnMouseDown goes to each enabled MonoBehaviour on the object, with no collider or
            // raycast. Unity sends it only when a Collider on the object is under the mouse.
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.enabled) Engine.Send(mb, "OnMouseDown");
            return true;
        }

        public static bool Swipe(string path, float dx, float dy)
        {
            GameObject go = Find(path);
            if (!Reaches(go)) { Debug.Log("swipe " + path + ": not reached"); return false; }
            Input.mouseDown = true;
            PointerEventData data = new PointerEventData();
            Input.mousePosition = new Vector3(400, 400, 0);
            // No drag events are sent between down and up. In Unity, a real swipe over drag
            // handlers also delivers OnBeginDrag, OnDrag and OnEndDrag.
            foreach (IPointerDownHandler h in Handlers<IPointerDownHandler>(go)) Engine.Run(() => h.OnPointerDown(data));
            Input.mousePosition = new Vector3(400 + dx, 400 + dy, 0);
            foreach (IPointerUpHandler h in Handlers<IPointerUpHandler>(go)) Engine.Run(() => h.OnPointerUp(data));
            return true;
        }

        public static void Key(KeyCode key) { Input.keysDown.Add(key); }

        public static bool Slide(string path, float value)
        {
            GameObject go = Find(path);
            Slider s = go == null ? null : go.GetComponent<Slider>();
            if (s == null || !Reaches(go)) { Debug.Log("slide " + path + ": not reached"); return false; }
            Input.mouseDown = true;
            s.value = value;
            return true;
        }

        // Back to a fresh start: no objects, no time, no prefs, and the scripts' static state as
        // a new process has it.
        public static void Reset()
        {
            Engine.ResetAll();
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                string n = a.GetName().Name;
                if (n == "Assembly-CSharp" || n == "Stubs") ResetStatics(a);
            }
        }

        static void ResetStatics(Assembly a)
        {
            foreach (Type t in a.GetTypes())
            {
                if (t.ContainsGenericParameters || t == typeof(Host) || t.IsEnum || t.IsInterface) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsLiteral || f.IsInitOnly) continue;
                    f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                }
                if (t.TypeInitializer != null)
                {
                    // Reflection runs a type initializer once only; a call from IL runs it again.
                    DynamicMethod dm = new DynamicMethod("reset", null, Type.EmptyTypes, t.Module, true);
                    ILGenerator il = dm.GetILGenerator();
                    il.Emit(OpCodes.Call, t.TypeInitializer);
                    il.Emit(OpCodes.Ret);
                    ((Action)dm.CreateDelegate(typeof(Action)))();
                }
            }
            Scenes = new Dictionary<int, string>();
            Logs = new List<string>();
            QuitRequested = false;
            prefsFile = null;
            Input.mousePosition = Vector3.zero;
        }
    }
}
