/*
 * Moves an object sideways so the combined bounds of its sprite renderers are centered on its own
 * x and z. RepositionTarget attaches the component when needed, sets the ignore list and runs the
 * correction.
 */
namespace Game.Misc
{
    using UnityEngine;
    using System.Collections.Generic;

    public class CorrectPos : MonoBehaviour
    {
        public List<Transform> ignoreObjects = new List<Transform>();

        [ContextMenu("矫正位置")]
        public void Reposition()
        {
            Bounds b = new Bounds();
            bool hasBounds = false;

            SpriteRenderer[] renders = GetComponentsInChildren<SpriteRenderer>();
            foreach (SpriteRenderer render in renders)
            {
                if (!ignoreObjects.Contains(render.transform))
                {
                    // Seeding with the first counted renderer keeps the default bounds at the
                    // world origin out of the union.
                    if (!hasBounds)
                    {
                        b = render.bounds;
                        hasBounds = true;
                    }
                    b.Encapsulate(render.bounds);
                }
            }

            // Example: a bounds center of (3, 2, 1) and a position of (1, 0, 0) give an offset of
            // (2, 0, 1). The object moves to (-1, 0, -1) with its children, and the sprites'
            // center lands at x 1, z 0, with height unchanged.
            Vector3 offset = (b.center - transform.position);
            offset.y = 0;
            transform.position -= offset;
        }

        public static void RepositionTarget(Transform target, params Transform[] ignoreObjs)
        {
            if (target != null)
            {
                var correct = target.GetComponent<CorrectPos>();
                if (correct == null)
                {
                    correct = target.gameObject.AddComponent<CorrectPos>();
                }

                // When no ignore transforms are passed, the component keeps its existing ignore
                // list; null entries are dropped.
                if (ignoreObjs != null && ignoreObjs.Length > 0)
                {
                    List<Transform> tempIgnoreObjs = new List<Transform>();

                    for (int i = 0; i < ignoreObjs.Length; i++)
                    {
                        if (ignoreObjs[i] != null)
                        {
                            tempIgnoreObjs.Add(ignoreObjs[i]);
                        }
                    }

                    correct.ignoreObjects = tempIgnoreObjs;
                }

                correct.Reposition();
            }
        }
    }
}
