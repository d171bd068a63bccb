// Stand-in for the Unity engine: the player loop that Unity runs and the hooks a host uses to drive it
// (scenes and prefabs by name, frames, keys, printed effects). Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>
        /// Each Frame call adds exactly 1/60 s to the clock, however long it really took, where
        /// Unity measures real frame time; so RunSeconds(1) runs 60 frames unless quit is called,
        /// and timings repeat from run to run.
        /// </summary>
        public const float kFrameTime = 1f / 60f;
        public const float kFixedTime = 0.02f;

        /// <summary>
        /// Every printed line: what a person would see or hear, and errors a script threw.
        /// </summary>
        public static event Action<string> HandlePrinted;
        public static TextWriter sOut = Console.Out;

        private static readonly Dictionary<string, Action> sScenes = new Dictionary<string, Action>();
        private static readonly List<string> sAssetPaths = new List<string>();
        private static readonly Dictionary<string, Func<GameObject>> sPrefabFactories = new Dictionary<string, Func<GameObject>>();
        private static readonly Dictionary<string, Object> sAssets = new Dictionary<string, Object>();
        private static readonly Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();

        private static List<GameObject> sObjects = new List<GameObject>();
        private static List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
        private static List<Component> sPending = new List<Component>();
        private static List<Coroutine> sCoroutines = new List<Coroutine>();
        private static HashSet<(Collider, Collider)> sContacts = new HashSet<(Collider, Collider)>();
        private static int sDeferDepth;
        private static int sPrefabDepth;
        private static double sFixedTime;
        private static string sPendingScene;

        public static double sTime;
        public static int sFrame;
        public static string sSceneName = string.Empty;
        public static bool sIsQuit;

        internal static bool IsBuildingPrefab { get { return sPrefabDepth > 0; } }

        public static void Print(string inLine)
        {
            sOut.WriteLine(inLine);
            if (HandlePrinted != null)
            {
                HandlePrinted(inLine);
            }
        }

        // ---- registration by the host ----

        public static void RegisterScene(string inName, Action inBuild)
        {
            sScenes[inName] = inBuild;
        }

        /// <summary>
        /// A prefab under Resources: the factory builds its objects; each Instantiate builds them again.
        /// </summary>
        public static void RegisterPrefab(string inPath, Func<GameObject> inFactory)
        {
            if (!sPrefabFactories.ContainsKey(inPath) && !sAssets.ContainsKey(inPath))
            {
                sAssetPaths.Add(inPath);
            }
            sPrefabFactories[inPath] = inFactory;
            sAssets.Remove(inPath);
        }

        public static void RegisterAsset(string inPath, Object inAsset)
        {
            if (!sPrefabFactories.ContainsKey(inPath) && !sAssets.ContainsKey(inPath))
            {
                sAssetPaths.Add(inPath);
            }
            sAssets[inPath] = inAsset;
        }

        /// <summary>
        /// Drops the scene (with OnDestroy), time, input and pending loads, so a new run starts clean.
        /// </summary>
        public static void Reset()
        {
            UnloadScene();
            sTime = 0;
            sFixedTime = 0;
            sFrame = 0;
            sPendingScene = null;
            sSceneName = string.Empty;
            sIsQuit = false;
            Input.EndFrame();
        }

        // ---- resources ----

        internal static Object LoadAsset(string inPath)
        {
            Object lAsset;
            if (sAssets.TryGetValue(inPath, out lAsset))
            {
                return lAsset;
            }

            Func<GameObject> lFactory;
            if (sPrefabFactories.TryGetValue(inPath, out lFactory))
            {
                sPrefabDepth++;
                GameObject lPrefab;
                try
                {
                    lPrefab = lFactory();
                }
                finally
                {
                    sPrefabDepth--;
                }
                lPrefab.mFactory = lFactory;
                sAssets[inPath] = lPrefab;
                return lPrefab;
            }

            // A path with no registered asset or prefab is looked for as a .txt file in a
            // Resources folder beside the program and kept as a TextAsset named after the last
            // path part; in this stub, files of other types are not found and give null, while
            // Unity loads any asset type its Resources hold.
            string lFile = Path.Combine(AppContext.BaseDirectory, "Resources", inPath + ".txt");
            if (File.Exists(lFile))
            {
                TextAsset lText = new TextAsset(File.ReadAllText(lFile));
                lText.name = Path.GetFileName(inPath);
                sAssets[inPath] = lText;
                sAssetPaths.Add(inPath);
                return lText;
            }

            return null;
        }

        internal static Object[] LoadAllAssets(string inFolder)
        {
            List<Object> lResult = new List<Object>();
            string lPrefix = inFolder.TrimEnd('/') + "/";
            for (int i = 0; i < sAssetPaths.Count; i++)
            {
                if (sAssetPaths[i].StartsWith(lPrefix))
                {
                    lResult.Add(LoadAsset(sAssetPaths[i]));
                }
            }

            return lResult.ToArray();
        }

        internal static Object Instantiate(Object inOriginal)
        {
            // In this stub only a GameObject made by a registered prefab factory can be copied:
            // any other Object comes back as itself, not a copy, and any other GameObject throws,
            // while Unity's Instantiate clones both.
            GameObject lOriginal = inOriginal as GameObject;
            if (lOriginal == null)
            {
                return inOriginal;
            }
            if (lOriginal.mFactory == null)
            {
                throw new NotSupportedException("Only prefabs loaded from Resources can be instantiated here: " + lOriginal.name);
            }

            sDeferDepth++;
            GameObject lCopy;
            try
            {
                // The copy is built fresh by the prefab's factory, so changes made to the loaded
                // prefab do not reach it, other than its active flag; Unity copies the original as
                // it stands.
                lCopy = lOriginal.mFactory();
            }
            finally
            {
                sDeferDepth--;
            }
            lCopy.name = lOriginal.name + "(Clone)";
            lCopy.mActiveSelf = lOriginal.mActiveSelf;
            FlushPending();
            return lCopy;
        }

        // ---- scene objects and messages ----

        internal static void Register(GameObject inGameObject)
        {
            if (!inGameObject.mIsPrefab)
            {
                sObjects.Add(inGameObject);
            }
        }

        internal static void OnComponentAdded(Component inComponent)
        {
            GameObject lGo = inComponent.gameObject;
            if (lGo.mIsPrefab)
            {
                return;
            }

            MonoBehaviour lBehaviour = inComponent as MonoBehaviour;
            if (lBehaviour != null)
            {
                sBehaviours.Add(lBehaviour);
            }

            if (sDeferDepth > 0)
            {
                sPending.Add(inComponent);
            }
            else if (lBehaviour != null && lGo.activeInHierarchy)
            {
                Wake(lBehaviour);
            }
        }

        internal static void OnActiveChanged(GameObject inGameObject, bool inIsActive)
        {
            if (inGameObject.mIsPrefab || inGameObject.mIsDestroyed || sDeferDepth > 0)
            {
                return;
            }

            if (inIsActive)
            {
                Activate(inGameObject);
            }
            else
            {
                Deactivate(inGameObject);
            }
        }

        internal static void OnEnabledChanged(Behaviour inBehaviour)
        {
            MonoBehaviour lBehaviour = inBehaviour as MonoBehaviour;
            if (lBehaviour == null || inBehaviour.gameObject.mIsPrefab || !lBehaviour.mIsAwake || !inBehaviour.gameObject.activeInHierarchy)
            {
                return;
            }

            if (inBehaviour.enabled && !lBehaviour.mIsEnableSent)
            {
                lBehaviour.mIsEnableSent = true;
                Send(lBehaviour, "OnEnable");
            }
            else if (!inBehaviour.enabled && lBehaviour.mIsEnableSent)
            {
                lBehaviour.mIsEnableSent = false;
                Send(lBehaviour, "OnDisable");
            }
        }

        private static void Activate(GameObject inGameObject)
        {
            if (!inGameObject.activeInHierarchy)
            {
                return;
            }

            List<Component> lComponents = new List<Component>(inGameObject.mComponents);
            for (int i = 0; i < lComponents.Count && inGameObject.activeInHierarchy; i++)
            {
                MonoBehaviour lBehaviour = lComponents[i] as MonoBehaviour;
                if (lBehaviour != null)
                {
                    Wake(lBehaviour);
                }
            }

            Transform lTransform = inGameObject.transform;
            List<Transform> lChildren = new List<Transform>();
            for (int i = 0; i < lTransform.childCount; i++)
            {
                lChildren.Add(lTransform.GetChild(i));
            }
            for (int i = 0; i < lChildren.Count; i++)
            {
                Activate(lChildren[i].gameObject);
            }
        }

        private static void Deactivate(GameObject inGameObject)
        {
            for (int i = 0; i < inGameObject.mComponents.Count; i++)
            {
                MonoBehaviour lBehaviour = inGameObject.mComponents[i] as MonoBehaviour;
                if (lBehaviour != null)
                {
                    StopCoroutines(lBehaviour);
                    if (lBehaviour.mIsEnableSent)
                    {
                        lBehaviour.mIsEnableSent = false;
                        Send(lBehaviour, "OnDisable");
                    }
                }
            }

            Transform lTransform = inGameObject.transform;
            for (int i = 0; i < lTransform.childCount; i++)
            {
                GameObject lChild = lTransform.GetChild(i).gameObject;
                if (lChild.activeSelf)
                {
                    Deactivate(lChild);
                }
            }
        }

        /// <summary>
        /// Awake once, then OnEnable while enabled.
        /// </summary>
        private static void Wake(MonoBehaviour inBehaviour)
        {
            if (inBehaviour.gameObject.mIsDestroyed)
            {
                return;
            }
            if (!inBehaviour.mIsAwake)
            {
                inBehaviour.mIsAwake = true;
                Send(inBehaviour, "Awake");
            }
            if (inBehaviour.enabled && !inBehaviour.mIsEnableSent && inBehaviour.gameObject.activeInHierarchy)
            {
                inBehaviour.mIsEnableSent = true;
                Send(inBehaviour, "OnEnable");
            }
        }

        private static void FlushPending()
        {
            if (sDeferDepth > 0)
            {
                return;
            }

            List<Component> lPending = sPending;
            sPending = new List<Component>();
            for (int i = 0; i < lPending.Count; i++)
            {
                MonoBehaviour lBehaviour = lPending[i] as MonoBehaviour;
                if (lBehaviour != null && lBehaviour.gameObject.activeInHierarchy)
                {
                    Wake(lBehaviour);
                }
            }
        }

        private static MethodInfo FindMethod(Type inType, string inName, int inParamCount)
        {
            string lKey = inType.FullName + ":" + inName + ":" + inParamCount;
            MethodInfo lMethod;
            if (sMethods.TryGetValue(lKey, out lMethod))
            {
                return lMethod;
            }

            for (Type lType = inType; lType != null && lType != typeof(MonoBehaviour); lType = lType.BaseType)
            {
                foreach (MethodInfo lCandidate in lType.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (lCandidate.Name == inName && lCandidate.GetParameters().Length == inParamCount)
                    {
                        lMethod = lCandidate;
                        break;
                    }
                }
                if (lMethod != null)
                {
                    break;
                }
            }

            sMethods[lKey] = lMethod;
            return lMethod;
        }

        /// <summary>
        /// Sends a message as Unity does, private methods included; an exception is printed and the loop goes on.
        /// </summary>
        internal static object Send(MonoBehaviour inBehaviour, string inName, params object[] inArgs)
        {
            MethodInfo lMethod = FindMethod(inBehaviour.GetType(), inName, inArgs.Length);
            if (lMethod == null)
            {
                return null;
            }

            try
            {
                return lMethod.Invoke(inBehaviour, inArgs);
            }
            catch (TargetInvocationException lException)
            {
                Print("error: " + inBehaviour.GetType().Name + "." + inName + ": " + lException.InnerException);
                return null;
            }
        }

        internal static void SendToObject(GameObject inGameObject, string inName, object inArg)
        {
            List<Component> lComponents = new List<Component>(inGameObject.mComponents);
            for (int i = 0; i < lComponents.Count; i++)
            {
                MonoBehaviour lBehaviour = lComponents[i] as MonoBehaviour;
                if (lBehaviour != null && lBehaviour.mIsAwake)
                {
                    Send(lBehaviour, inName, inArg);
                }
            }
        }

        internal static Component FindObjectOfType(Type inType)
        {
            for (int i = 0; i < sObjects.Count; i++)
            {
                GameObject lGo = sObjects[i];
                if (lGo.mIsDestroyed || !lGo.activeInHierarchy)
                {
                    continue;
                }
                for (int j = 0; j < lGo.mComponents.Count; j++)
                {
                    if (inType.IsInstanceOfType(lGo.mComponents[j]))
                    {
                        return lGo.mComponents[j];
                    }
                }
            }

            return null;
        }

        internal static Transform FindRoot(string inName)
        {
            for (int i = 0; i < sObjects.Count; i++)
            {
                if (!sObjects[i].mIsDestroyed && sObjects[i].transform.parent == null && sObjects[i].name == inName)
                {
                    return sObjects[i].transform;
                }
            }

            return null;
        }

        /// <summary>
        /// The live objects of the current scene, in creation order.
        /// </summary>
        public static List<GameObject> GetSceneObjects()
        {
            return sObjects.FindAll(inGo => !inGo.mIsDestroyed);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour inOwner, IEnumerator inRoutine)
        {
            if (!inOwner.gameObject.activeInHierarchy || inOwner.gameObject.mIsDestroyed)
            {
                Print("error: coroutine not started, " + inOwner.name + " is inactive");
                return null;
            }

            Coroutine lCoroutine = new Coroutine(inOwner, inRoutine);
            sCoroutines.Add(lCoroutine);
            Step(lCoroutine);
            return lCoroutine;
        }

        internal static void StopCoroutines(MonoBehaviour inOwner)
        {
            for (int i = 0; i < sCoroutines.Count; i++)
            {
                if (sCoroutines[i].mOwner == inOwner)
                {
                    sCoroutines[i].mIsDone = true;
                }
            }
            sCoroutines.RemoveAll(inCoroutine => inCoroutine.mIsDone);
        }

        private static void Step(Coroutine inCoroutine)
        {
            inCoroutine.mStepFrame = sFrame;
            inCoroutine.mWaitFor = null;
            inCoroutine.mResumeTime = 0;
            while (!inCoroutine.mIsDone)
            {
                IEnumerator lTop = inCoroutine.mStack.Peek();
                bool lIsMore;
                try
                {
                    lIsMore = lTop.MoveNext();
                }
                catch (Exception lException)
                {
                    Print("error: coroutine of " + inCoroutine.mOwner.GetType().Name + ": " + lException);
                    inCoroutine.mIsDone = true;
                    return;
                }

                if (!lIsMore)
                {
                    inCoroutine.mStack.Pop();
                    inCoroutine.mIsDone = inCoroutine.mStack.Count == 0;
                    continue;
                }

                object lYield = lTop.Current;
                if (lYield is IEnumerator)
                {
                    inCoroutine.mStack.Push((IEnumerator)lYield);
                    continue;
                }
                if (lYield is WaitForSeconds)
                {
                    inCoroutine.mResumeTime = sTime + ((WaitForSeconds)lYield).mSeconds;
                }
                else if (lYield is Coroutine)
                {
                    inCoroutine.mWaitFor = (Coroutine)lYield;
                }
                // Any yield other than a nested enumerator, WaitForSeconds or a Coroutine, null
                // included, waits one frame and resumes in the next coroutine pass after Update;
                // Unity resumes some instructions at other points, as waiting for the fixed step
                // does after physics and waiting for the end of frame does after rendering.
                return;
            }
        }

        private static void RunCoroutines()
        {
            List<Coroutine> lCoroutines = new List<Coroutine>(sCoroutines);
            for (int i = 0; i < lCoroutines.Count; i++)
            {
                Coroutine lCoroutine = lCoroutines[i];
                if (lCoroutine.mIsDone || lCoroutine.mStepFrame == sFrame)
                {
                    continue;
                }
                if (lCoroutine.mWaitFor != null && !lCoroutine.mWaitFor.mIsDone)
                {
                    continue;
                }
                if (sTime + 1e-6 < lCoroutine.mResumeTime)
                {
                    continue;
                }
                Step(lCoroutine);
            }
            sCoroutines.RemoveAll(inCoroutine => inCoroutine.mIsDone);
        }

        // ---- the player loop ----

        /// <summary>
        /// Builds the named scene at once; Application.LoadLevel does this at the end of a frame.
        /// </summary>
        public static void LoadScene(string inName)
        {
            Action lBuild;
            if (!sScenes.TryGetValue(inName, out lBuild))
            {
                Print("error: no scene named " + inName);
                return;
            }

            UnloadScene();
            sSceneName = inName;
            sDeferDepth++;
            try
            {
                lBuild();
            }
            finally
            {
                sDeferDepth--;
            }
            Print("scene loaded: " + inName);
            FlushPending();
        }

        internal static void RequestScene(string inName)
        {
            sPendingScene = inName;
        }

        private static void UnloadScene()
        {
            List<GameObject> lObjects = sObjects;
            for (int i = 0; i < lObjects.Count; i++)
            {
                for (int j = 0; j < lObjects[i].mComponents.Count; j++)
                {
                    MonoBehaviour lBehaviour = lObjects[i].mComponents[j] as MonoBehaviour;
                    if (lBehaviour != null && lBehaviour.mIsAwake)
                    {
                        if (lBehaviour.mIsEnableSent)
                        {
                            lBehaviour.mIsEnableSent = false;
                            Send(lBehaviour, "OnDisable");
                        }
                        Send(lBehaviour, "OnDestroy");
                    }
                }
                lObjects[i].mIsDestroyed = true;
            }

            sObjects = new List<GameObject>();
            sBehaviours = new List<MonoBehaviour>();
            sPending = new List<Component>();
            sCoroutines = new List<Coroutine>();
            sContacts = new HashSet<(Collider, Collider)>();
        }

        private static bool IsRunning(MonoBehaviour inBehaviour)
        {
            return inBehaviour.mIsAwake && inBehaviour.enabled && !inBehaviour.gameObject.mIsDestroyed && inBehaviour.gameObject.activeInHierarchy;
        }

        private static void RunStarts()
        {
            List<MonoBehaviour> lBehaviours = new List<MonoBehaviour>(sBehaviours);
            for (int i = 0; i < lBehaviours.Count; i++)
            {
                MonoBehaviour lBehaviour = lBehaviours[i];
                if (!lBehaviour.mIsStarted && IsRunning(lBehaviour))
                {
                    lBehaviour.mIsStarted = true;
                    IEnumerator lRoutine = Send(lBehaviour, "Start") as IEnumerator;
                    if (lRoutine != null)
                    {
                        lBehaviour.StartCoroutine(lRoutine);
                    }
                }
            }
        }

        private static void RunMessage(string inName)
        {
            List<MonoBehaviour> lBehaviours = new List<MonoBehaviour>(sBehaviours);
            for (int i = 0; i < lBehaviours.Count; i++)
            {
                if (lBehaviours[i].mIsStarted && IsRunning(lBehaviours[i]))
                {
                    Send(lBehaviours[i], inName);
                }
            }
        }

        /// <summary>
        /// One frame of 1/60 s: Start, FixedUpdate and physics every 0.02 s, Update, coroutines, LateUpdate,
        /// then a scene load that was asked for.
        /// </summary>
        public static void Frame()
        {
            sFrame++;
            sTime += kFrameTime;
            RunStarts();

            while (sFixedTime + kFixedTime <= sTime + 1e-9)
            {
                sFixedTime += kFixedTime;
                Time.deltaTime = kFixedTime;
                RunMessage("FixedUpdate");
                Physics.Step(kFixedTime);
            }

            Time.deltaTime = kFrameTime;
            RunStarts();
            RunMessage("Update");
            RunCoroutines();
            RunMessage("LateUpdate");
            Input.EndFrame();

            if (sPendingScene != null)
            {
                string lScene = sPendingScene;
                sPendingScene = null;
                LoadScene(lScene);
            }
        }

        public static void RunSeconds(float inSeconds)
        {
            int lFrames = (int)Math.Round(inSeconds / kFrameTime);
            for (int i = 0; i < lFrames && !sIsQuit; i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// Presses a key for one frame and releases it the next.
        /// </summary>
        public static void PressKey(KeyCode inKey)
        {
            Input.Press(inKey);
            Frame();
            Input.Release(inKey);
            Frame();
        }

        internal static List<T> GetLiveComponents<T>() where T : Component
        {
            List<T> lResult = new List<T>();
            for (int i = 0; i < sObjects.Count; i++)
            {
                if (!sObjects[i].mIsDestroyed)
                {
                    lResult.AddRange(sObjects[i].GetComponents<T>());
                }
            }

            return lResult;
        }

        internal static HashSet<(Collider, Collider)> Contacts { get { return sContacts; } }
    }
}
