// A plain stand-in of the Unity engine's physics, not the real engine: it moves rigidbodies and tells
// behaviours when sphere colliders begin to touch.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    internal static class Physics
    {
        private const float radius = 1;
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>
        /// One step of Time.deltaTime: forces and gravity change each body's velocity (mass 1), the
        /// velocity moves it, and colliders that begin to overlap get OnTriggerEnter or OnCollisionEnter.
        /// </summary>
        internal static void Simulate()
        {
            foreach (Rigidbody body in Application.objects.Select(o => o.rigidbody).Where(b => b != null))
            {
                body.velocity = body.velocity + body.force * Time.deltaTime;
                if (body.useGravity)
                {
                    body.velocity = body.velocity + new Vector3(0, -9.81f, 0) * Time.deltaTime;
                }
                body.force = new Vector3();
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            }
            Collider[] colliders = Application.objects.Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Vector3 apart = colliders[i].transform.position - colliders[j].transform.position;
                    if (apart.x * apart.x + apart.y * apart.y + apart.z * apart.z >= 4 * radius * radius)
                    {
                        continue;
                    }
                    now.Add((colliders[i], colliders[j]));
                    if (!touching.Contains((colliders[i], colliders[j])))
                    {
                        Enter(colliders[i], colliders[j]);
                        Enter(colliders[j], colliders[i]);
                    }
                }
            }
            touching = now;
        }

        private static void Enter(Collider self, Collider other)
        {
            if (self.isTrigger || other.isTrigger)
            {
                Application.Send(self.gameObject, "OnTriggerEnter", other);
            }
            else
            {
                Application.Send(self.gameObject, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
            }
        }
    }
}
