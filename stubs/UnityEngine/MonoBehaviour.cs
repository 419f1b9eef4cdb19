//stand-in for Unity: behaviours and their coroutines
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal class Routine
        {
            public IEnumerator body;
            public float resumeAt;
        }

        internal List<Routine> routines = new List<Routine>();
        internal bool awoken;
        internal bool started;

        //runs to the first yield at once, the rest in the frames after
        public void StartCoroutine(IEnumerator routine)
        {
            Routine running = new Routine { body = routine };
            routines.Add(running);
            Step(running);
        }

        public void StopAllCoroutines()
        {
            routines.Clear();
        }

        internal void RunCoroutines()
        {
            foreach (Routine routine in routines.ToArray())
            {
                if (routines.Contains(routine) && Time.time >= routine.resumeAt)
                {
                    Step(routine);
                }
            }
        }

        private void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            // A routine started during Update that yields null is stepped again in this frame's
            // RunCoroutines, unlike Unity, which resumes it next frame.
            routine.resumeAt = Time.time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0f);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
