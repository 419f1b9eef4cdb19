//stand-in for Unity: the built-in components that the scripts use; sound and art go to the console
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Component
    {
        private readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        /// <summary>
        /// Any name is stored; Unity's Animator warns about a parameter its controller lacks and
        /// stores nothing.
        /// </summary>
        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out bool value) && value;
        }

        //a trigger stays set: nothing here consumes it
        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }

        //what the renderer would show: the parameters that are on
        public override string ToString() => string.Join(" ", parameters.Where(p => p.Value).Select(p => p.Key));
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip?.name);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    //a circle: touches another when their centres are within both radii
    public class Collider2D : Component
    {
        /// <summary>
        /// Unity's Collider2D is abstract with no radius; the radius belongs to CircleCollider2D.
        /// </summary>
        public float radius = 0.5f;
    }

    public class ParticleSystem : Component
    {
        private MinMaxGradient startColor;

        public MainModule main => new MainModule(this);

        public struct MainModule
        {
            private readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            //writes through to its particle system
            public MinMaxGradient startColor
            {
                get => system.startColor;
                set => system.startColor = value;
            }
        }

        public struct MinMaxGradient
        {
            public Color color;

            public MinMaxGradient(Color color)
            {
                this.color = color;
            }

            public override string ToString() => color.ToString();
        }
    }
}
