// Stand-in for the game engine (UnityEngine): the player loop that sends the scripts their messages,
// immediate-mode GUI, input, time and the application calls. Nothing is rendered: every control
// drawn in a frame is kept as a line of text, and input is what the host presses or clicks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Runs frames for the host and the tests, and takes their input.</summary>
    public static class Engine
    {
        private const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static string levelToLoad;
        internal static bool quit;
        private static readonly Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private static readonly HashSet<string> pressed = new HashSet<string>();
        private static string clickText, typedText;
        private static bool mouseClick;
        private static Collider underMouse;

        /// <summary>Builds the named scene when Application.LoadLevel asks for it.</summary>
        public static Action<string> SceneLoader;
        /// <summary>What the last frame's GUI drew, one control a line.</summary>
        public static readonly List<string> Controls = new List<string>();
        public static bool QuitRequested { get { return quit; } }
        /// <summary>True when the last frame had no control for the clicked or typed text.</summary>
        public static bool InputMissed { get; private set; }

        public static void Click(string text) { clickText = text; }
        public static void Type(string text) { typedText = text; }
        public static void Press(string buttonOrKey) { pressed.Add(buttonOrKey); }
        public static void ClickMouse() { mouseClick = true; }

        /// <summary>Empties the scene and puts time, input and the settings back as at launch.</summary>
        public static void Reset()
        {
            objects.Clear();
            destroyQueue.Clear();
            levelToLoad = clickText = typedText = null;
            quit = mouseClick = false;
            pressed.Clear();
            underMouse = null;
            Time.time = 0;
            Time.timeScale = 1;
            RenderSettings.skybox = null;
        }

        public static void RunFrame()
        {
            for (bool any = true; any;)
            {
                any = false;
                foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
                {
                    behaviour.started = any = true;
                    Send(behaviour, "Start");
                }
            }
            UpdateMouse();
            if (Time.timeScale > 0)
            {
                Broadcast("FixedUpdate");
                // Bodies move only by velocity times the fixed 0.02 s step. useGravity and
                // collisions have no effect here, unlike the engine's physics.
                foreach (Rigidbody body in objects.Where(o => o.active).Select(o => o.rigidbody).Where(b => b != null && !b.isKinematic))
                    body.position = body.position + body.velocity * FrameTime;
            }
            Broadcast("Update");
            Broadcast("LateUpdate");
            Controls.Clear();
            // OnGUI runs once a frame here, unlike the engine, which calls it at least twice a
            // frame, once for layout and once for repaint.
            Broadcast("OnGUI");
            Time.time += FrameTime * Time.timeScale;
            InputMissed = clickText != null || typedText != null;
            clickText = typedText = null;
            mouseClick = false;
            pressed.Clear();
            EndOfFrame();
        }

        private static void EndOfFrame()
        {
            string level = levelToLoad;
            levelToLoad = null;
            if (level != null) destroyQueue.AddRange(objects);
            foreach (Object obj in destroyQueue)
            {
                obj.destroyed = true;
                if (obj is GameObject gameObject)
                {
                    gameObject.components.ForEach(c => c.destroyed = true);
                    objects.Remove(gameObject);
                }
                else if (obj is Component component)
                {
                    component.gameObject.components.Remove(component);
                }
            }
            destroyQueue.Clear();
            if (level == null) return;
            underMouse = null;
            SceneLoader(level);
        }

        /// <summary>Enabled behaviours of active objects, each checked as the loop reaches it.</summary>
        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.ToArray().Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()).Where(b => b.enabled);
        }

        private static void Broadcast(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
                Send(behaviour, message);
        }

        /// <summary>The object under the cursor at the screen's centre gets the mouse messages.</summary>
        private static void UpdateMouse()
        {
            GameObject player = GameObject.Find("Main Camera");
            RaycastHit hit;
            Collider now = player != null && Physics.Raycast(player.transform.position, player.transform.forward, out hit, float.MaxValue) ? hit.collider : null;
            if (now != underMouse)
            {
                if (underMouse) SendToObject(underMouse.gameObject, "OnMouseExit");
                if (now) SendToObject(now.gameObject, "OnMouseEnter");
                underMouse = now;
            }
            if (mouseClick && now) SendToObject(now.gameObject, "OnMouseUp");
        }

        private static void SendToObject(GameObject gameObject, string message)
        {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToArray())
                Send(behaviour, message);
        }

        /// <summary>Calls the message by name, whatever its access; an exception is printed as the
        /// engine's console would, and the loop goes on.</summary>
        internal static void Send(Component component, string message)
        {
            if (!(component is MonoBehaviour)) return;
            System.Type type = component.GetType();
            MethodInfo method;
            if (!messages.TryGetValue((type, message), out method))
            {
                for (System.Type t = type; method == null && t != null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                messages[(type, message)] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("{0}: {1}\n{2}.{3} ()", e.InnerException.GetType().Name, e.InnerException.Message, type.Name, message);
            }
        }

        internal static void Draw(string kind, string text) { Controls.Add(kind + ": " + text); }

        internal static bool Clicked(string text)
        {
            if (clickText != text) return false;
            clickText = null;
            return true;
        }

        internal static bool Pressed(string name) { return pressed.Contains(name); }
        internal static bool MouseClicked { get { return mouseClick; } }

        internal static string Typed()
        {
            string text = typedText;
            typedText = null;
            return text;
        }
    }

    public class GUIStyle
    {
        /// <summary>
        /// The style name is ignored, whereas the engine looks the name up in the current skin.
        /// </summary>
        public static implicit operator GUIStyle(string styleName) { return new GUIStyle(); }
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);
        public static GUISkin skin;

        /// <summary>
        /// This draws nothing and records no line, so textures never appear in Controls.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image) { }
        public static void Label(Rect position, string text) { Engine.Draw("Label", text); }
        public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
        public static void Box(Rect position, string text) { Engine.Draw("Box", text); }
        public static void Box(Rect position, string text, GUIStyle style) { Box(position, text); }

        public static bool Button(Rect position, string text)
        {
            Engine.Draw("Button", text);
            return Engine.Clicked(text);
        }

        public static bool Toggle(Rect position, bool value, string text)
        {
            if (Engine.Clicked(text)) value = !value;
            Engine.Draw("Toggle", (value ? "[x] " : "[ ] ") + text);
            return value;
        }

        public static string TextField(Rect position, string text, int maxLength)
        {
            string typed = Engine.Typed();
            if (typed != null) text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
            Engine.Draw("TextField", text);
            return text;
        }

        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount)
        {
            int clicked = Array.FindIndex(texts, t => Engine.Clicked(t));
            if (clicked >= 0) selected = clicked;
            Engine.Draw("SelectionGrid", string.Join(" | ", texts.Select((t, i) => i == selected ? "[" + t + "]" : t)));
            return selected;
        }

        /// <summary>Calls the window's function at once.</summary>
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Engine.Draw("Window", text);
            func(id);
            return clientRect;
        }

        /// <summary>
        /// This does nothing, since there is no window to drag.
        /// </summary>
        public static void DragWindow() { }
    }

    public static class Input
    {
        /// <summary>
        /// Each of these is true only in the frame after the host's press, so a held key or button
        /// lasts one frame, unlike the engine's GetKey and GetButton, which stay true while held.
        /// </summary>
        public static bool GetButton(string buttonName) { return Engine.Pressed(buttonName); }
        public static bool GetButtonDown(string buttonName) { return Engine.Pressed(buttonName); }
        public static bool GetKey(string name) { return Engine.Pressed(name); }
        public static bool GetKeyDown(string name) { return Engine.Pressed(name); }
        /// <summary>
        /// This reports only the left button, and only in the frame after ClickMouse.
        /// </summary>
        public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.MouseClicked; }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is a fixed 1024 by 768 whatever the window, whereas the engine reports the real
        /// size.
        /// </summary>
        public static int width { get { return 1024; } }
        public static int height { get { return 768; } }
    }

    public static class Application
    {
        /// <summary>At the end of the frame every object goes and the host builds the scene.</summary>
        public static void LoadLevel(string name) { Engine.levelToLoad = name; }
        public static void Quit() { Engine.quit = true; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Debug
    {
        /// <summary>
        /// This writes to the process console, not to the engine's log.
        /// </summary>
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class SystemInfo
    {
        /// <summary>False: the stand-in renders nothing.</summary>
        public static bool supportsImageEffects { get { return false; } }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so AddComponent does not add the required component as the engine
        /// does.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }

    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public sealed class HideInInspector : Attribute { }
}
