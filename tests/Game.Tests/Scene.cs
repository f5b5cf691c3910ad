using System;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// The host's part for a test: a fresh engine, and objects built as a scene would hold them.
    /// Tests share the engine's statics, so they run one at a time.
    /// </summary>
    public abstract class Scene : IDisposable
    {
        protected Scene() { EngineHost.Reset(); }

        public void Dispose() { EngineHost.Reset(); }

        /// <summary>A GameObject with a component whose serialized fields are set, then woken.</summary>
        protected static T Make<T>(string name, params (string field, object value)[] fields) where T : Component
        {
            var go = new GameObject(name);
            go.SetActive(false);
            var c = go.AddComponent<T>();
            foreach (var (field, value) in fields) EngineHost.Set(c, field, value);
            go.SetActive(true);
            return c;
        }
    }
}
