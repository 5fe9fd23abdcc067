/*
 * Strategies for finding a scene GameObject that a tutorial step refers to, either by a direct
 * reference, by a hierarchy path suffix or by a tag. Path and tag lookups can be narrowed by a
 * zero-based occurrence count or by a sibling index. Each strategy returns null when nothing is
 * found, and the shared Log module writes a warning unless the caller turns this off.
 */
using System.Linq;
using System.Collections.Generic;
using FullInspector;
using UnityEngine;

namespace Balance.TutorialActions
{
    public abstract class GameObjectLocator
    {
        protected class Log : LogModule<LogModuleConfigs.Tutorial>
        {

        }

        /// <summary>
        /// Callers get null when no object is found. Passing false only suppresses the warning.
        /// </summary>
        public abstract GameObject Locate(bool warningIfNotFound = true);
    }

    public class DirectGameObject : GameObjectLocator
    {
        private GameObject go;
        public DirectGameObject(GameObject go)
        {
            this.go = go;
        }
        /// <summary>
        /// Returns the reference given to the constructor and ignores the warning flag.
        /// </summary>
        public override GameObject Locate(bool warningIfNotFound)
        {
            return go;
        }
    }

    public class GameObjectByPathLocator : GameObjectLocator
    {
        [SerializeField]
        public string path;

        public override GameObject Locate(bool warningIfNotFound = true)
        {
            // GameObject.Find only returns active objects. The Unity bool conversion below also
            // treats a destroyed object as not found.
            var go = GameObject.Find(path);
            if (!go)
            {
                if (warningIfNotFound)
                {
                    Log.w("GameObject with path not found: {0}", path);
                }
                return null;
            }
            return go;
        }
    }

    public class GameObjectByPathAndCountLocator : GameObjectByPathLocator
    {
        [SerializeField]
        protected int count;

        /// <summary>
        /// Returns the count-th match, zero-based, among all objects whose hierarchy path ends with
        /// path, in the order FindObjectsOfType returns them. For example, count 1 with three
        /// matches returns the second one. The test is a plain string suffix check.
        /// </summary>
        public override GameObject Locate(bool warningIfNotFound)
        {
            var counter = 0;
            var allGos = GameObject.FindObjectsOfType<GameObject>();
            foreach(var go in allGos)
            {
                if (go.GetHierarchyPath().EndsWith(path))
                {
                    if (counter == count) return go;
                    counter++;
                }
            }
            if (warningIfNotFound)
            {
                Log.w("GameObject with path and count not found: {0} ({1})", path, count);
            }
            return null;
        }
    }

    public class GameObjectByPathAndSiblingIndexLocator : GameObjectByPathLocator
    {
        [SerializeField]
        protected int siblingIndex;
        [SerializeField]
        protected GameObjectByPathAndSiblingIndexLocator subLocator;

        public override GameObject Locate(bool warningIfNotFound)
        {
            return LocateImpl(this, warningIfNotFound, GameObject.FindObjectsOfType<Transform>());
        }

        /// <summary>
        /// Finds the first transform whose hierarchy path ends with the locator's path and whose
        /// sibling index matches. If a subLocator is set, the search recurses into that transform's
        /// direct children only. If that nested search fails, null is returned without trying any
        /// later top-level match, and the warning names the failing level's path.
        /// </summary>
        private static GameObject LocateImpl(GameObjectByPathAndSiblingIndexLocator locator, bool warningIfNotFound, IEnumerable<Transform> transforms)
        {
            foreach (var tr in transforms)
            {
                if (tr.gameObject.GetHierarchyPath().EndsWith(locator.path)
                    && tr.GetSiblingIndex() == locator.siblingIndex)
                {
                    if (locator.subLocator == null)
                    {
                        return tr.gameObject;
                    }
                    else return LocateImpl(locator.subLocator, warningIfNotFound, tr.Cast<Transform>());
                }
            }
            if (warningIfNotFound)
            {
                Log.w("GameObject with path and sibling index not found: {0} ({1})", locator.path, locator.siblingIndex);
            }
            return null;
        }
    }

    public class GameObjectByTagLocator : GameObjectLocator
    {
        [SerializeField]
        protected string tag;

        public override GameObject Locate(bool warningIfNotFound)
        {
            // Unity throws if the tag is not defined in the project. Otherwise a null result is
            // returned whether or not a warning is logged.
            var go = GameObject.FindGameObjectWithTag(tag);
            if (!go)
            {
                if (warningIfNotFound)
                {
                    Log.w("GameObject with tag not found: {0}", tag);
                    return null;
                }
            }
            return go;
        }
    }

    public class GameObjectByTagAndCountLocator : GameObjectByTagLocator
    {
        [SerializeField]
        protected int count;

        public override GameObject Locate(bool warningIfNotFound)
        {
            var findings = GameObject.FindGameObjectsWithTag(tag);
            // count is zero-based, so count 2 needs at least three tagged objects and returns the
            // third.
            if (findings.Length > count)
            {
                return findings[count];
            }
            if (warningIfNotFound)
            {
                Log.w("GameObject with tag and count not found: {0}", tag, count);
            }
            return null;
        }
    }

    public class GameObjectByTagAndSiblingIndexLocator : GameObjectByTagLocator
    {
        [SerializeField]
        protected int siblingIndex;

        public override GameObject Locate(bool warningIfNotFound)
        {
            var findings = GameObject.FindGameObjectsWithTag(tag);
            foreach (var f in findings)
            {
                // Matches on position among the object's own parent's children and returns the
                // first tagged object at that position.
                if (f.transform.GetSiblingIndex() == siblingIndex)
                {
                    return f;
                }
            }
            if (warningIfNotFound)
            {
                Log.w("GameObject with tag and sibling index not found: {0}", tag, siblingIndex);
            }
            return null;
        }
    }
}
